/*
 * Swaps a GUI quad's atlas UV between up, down and disabled frames in response to touch callbacks
 * and per-frame input checks. On release it plays a click clip and loads sceneToLoad if that is
 * set. A zero vector for the down or disabled coordinates means that state keeps its current
 * frame.
 */
using UnityEngine;

[RequireComponent(typeof(GUIQuadObj))]
public class GuiManagerButtonTap : MonoBehaviour
{
    public string sceneToLoad;

    public Vector2 coordinatesUp = Vector2.zero;
    public Vector2 coordinatesDown = Vector2.zero;
    public Vector2 coordinatesDisabled = Vector2.zero;

    private GUIQuadObj quadObj;
    private AudioClip clip;

    public bool Disabled { get; set; }

    void Awake()
    {
        clip = (AudioClip)Resources.Load("Click");
        quadObj = GetComponent<GUIQuadObj>();
        Disabled = false;
    }

    void Update()
    {
        if (Disabled)
        {
            // Switches to the disabled frame only when one is configured and not already shown.
            if (quadObj.mUV != coordinatesDisabled && coordinatesDisabled != Vector2.zero)
            {
                quadObj.UV = coordinatesDisabled;
            }
        }

        else if (((Input.touches.Length == 0) && (!Input.GetMouseButton(0))) && (quadObj.mUV != coordinatesUp))
        {
            quadObj.UV = coordinatesUp;
        }
    }

    void onGUIDown(iPhoneTouch pTouch)
    {
        if (!Disabled)
        {
            if (coordinatesDown != Vector2.zero)
            {
                quadObj.UV = coordinatesDown;
            }
        }
    }

    void onGUIUp(iPhoneTouch pTouch)
    {
        if (!Disabled)
        {
            quadObj.UV = coordinatesUp;
            AudioManager.PlayClip(clip, Vector3.zero);

            // An empty scene name makes the button only play the click.
            if (sceneToLoad.Length > 0)
            {
                UnityEngine.Debug.Log("Opening scene: " + sceneToLoad);
                Application.LoadLevel(sceneToLoad);
            }
        }
    }
}
