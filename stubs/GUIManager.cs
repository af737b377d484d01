// Stand-in for the GUI-manager asset: screen quads and texts that hold their state and draw
// nothing, and a manager that hit-tests presses and releases against its quads.
using System.Collections.Generic;
using UnityEngine;

public class iPhoneTouch
{
    public Vector2 position;
}

public class GUIQuadObj : MonoBehaviour
{
    public enum ColliderType { eColliderRect, eColliderCircle }

    public Vector2 mLocation;
    public Vector2 mScale = new Vector2(1, 1);
    public float mWidth, mHeight, mDepth;
    public Vector2 mUV;
    public bool mVisible = true;
    public bool mEnabled = true;
    public ColliderType mCollider;
    public Vector2 mColliderSize;
    public Vector3 mRotation;
    public Color mColor = new Color(1, 1, 1);

    public bool Visible { get { return mVisible; } set { mVisible = value; } }
    public Vector2 Location { get { return mLocation; } set { mLocation = value; } }
    public Vector2 Scale { get { return mScale; } set { mScale = value; } }
    public Vector2 UV { get { return mUV; } set { mUV = value; } }
    public Color Tint { get { return mColor; } set { mColor = value; } }
    public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }
}

public class GUITextObj
{
    public Material TextMaterial;
    public bool Enabled;
    public Vector2 Location;
    string text = "";

    public string Text
    {
        get { return text; }
        set
        {
            if (TextMaterial == null) TextMaterial = new Material();
            text = value;
        }
    }

    public void SetFormat(Font font, TextAlignment alignment, TextAnchor anchor) { }
    public void SetFormat(Font font, TextAlignment alignment, TextAnchor anchor, float lineSpacing) { }
    public void SetFormat(Font font, TextAlignment alignment, TextAnchor anchor, float lineSpacing, float characterSpacing) { }
}

public class GUITextManager
{
    public readonly List<GUITextObj> Texts = new List<GUITextObj>();

    public GUITextObj GetGUIText(int layer)
    {
        GUITextObj text = new GUITextObj();
        Texts.Add(text);
        return text;
    }
}

public class GUIManager : MonoBehaviour
{
    public int ScreenWidth, ScreenHeight;
    public GUITextManager ptrTextMgr = new GUITextManager();

    /// <summary>
    /// A press (mouse button 0, or the first touch) sends onGUIDown, a release onGUIUp, to the
    /// front visible, enabled quad under this object that covers the point, y counted from the top.
    /// </summary>
    void Update()
    {
        Vector2 point = Input.mousePosition;
        string message = Input.GetMouseButtonDown(0) ? "onGUIDown" : Input.GetMouseButtonUp(0) ? "onGUIUp" : null;
        if (Input.touches.Length > 0)
        {
            point = Input.touches[0].position;
            message = Input.touches[0].phase == TouchPhase.Began ? "onGUIDown" : Input.touches[0].phase == TouchPhase.Ended ? "onGUIUp" : null;
        }
        if (message == null) return;
        GUIQuadObj front = null;
        foreach (GUIQuadObj quad in GetComponentsInChildren<GUIQuadObj>())
            if (quad.mVisible && quad.mEnabled && quad.gameObject.active
                && Mathf.Abs(point.x - quad.mLocation.x) <= quad.mWidth * 0.5f * quad.mScale.x
                && Mathf.Abs(Screen.height - point.y - quad.mLocation.y) <= quad.mHeight * 0.5f * quad.mScale.y
                && (front == null || quad.mDepth < front.mDepth))
                front = quad;
        if (front != null)
            front.gameObject.SendMessage(message, new iPhoneTouch { position = point }, SendMessageOptions.DontRequireReceiver);
    }
}
