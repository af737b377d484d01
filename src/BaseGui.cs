/*
 * Base for the screen GUI scripts. Awake reads the screen size, picks one of three scale steps and
 * derives margins from it, then hands off to the virtual CustomAwake, CustomStart and CustomUpdate
 * hooks that subclasses override. The scale and limits are set before CustomAwake runs, so
 * subclasses can lay out their quads with them.
 */
using UnityEngine;

public class BaseGui : MonoBehaviour {
    private const float MARGIN = 32f;
    public GUIQuadObj background;
    public GUIManager guiManager;
    public Font[] fonts050;
    public Font[] fonts075;
    public Font[] fonts100;
    private float _lowerLimit = 50f;
    private float _rightLimit = 32f;
    private float _leftLimit = 32f;
    private float _scale = 1f;
    private float _iPhoneScale = 1f;
    private Vector2 _scaleVector = new Vector2(1f, 1f);
    private Vector2 _iPhoneScaleVector = new Vector2(1f, 1f);
    protected float UpperLimit {
        get {
            // The full version reserves no top band; otherwise 96 pixels, scaled, are kept clear
            // at the top, for example 48 at scale 0.5.
            return GameSettings.IsFullVersion ? 0f : 96f * _scale;
        }
    }
    protected float LowerLimit {
        get {
            return _lowerLimit;
        }
    }
    protected float RightLimit {
        get {
            return _rightLimit;
        }
    }
    protected float LeftLimit {
        get {
            return _leftLimit;
        }
    }
    protected float Scale {
        get {
            return _scale;
        }
    }
    protected Vector2 ScaleVector {
        get {
            return _scaleVector;
        }
    }
    private void Awake() {
        if (guiManager == null) {
            guiManager = GetComponent<GUIManager>();
        }
        guiManager.ScreenWidth = Screen.width;
        guiManager.ScreenHeight = Screen.height;
        Debug.Log(string.Format("Resolution set to {0}x{1}", guiManager.ScreenWidth, guiManager.ScreenHeight));
        // Width buckets: up to 320 gives 0.5, up to 540 gives 0.75, and anything wider gives 1, so
        // a 480-pixel-wide screen gets 0.75.
        if (guiManager.ScreenWidth <= 320) {
            _scale = 0.5f;
        } else if (guiManager.ScreenWidth <= 540) {
            _scale = 0.75f;
        } else {
            _scale = 1f;
        }
        _scaleVector = new Vector2(_scale, _scale);
        if (background != null) {
            background.mLocation = new Vector2(Screen.width / 2f, Screen.height / 2f);
            background.mScale = _scaleVector;
        }
        // Margins are 32 pixels times the scale, so at 0.75 the left limit is 24 and the right
        // limit is the width minus 24.
        _lowerLimit = Screen.height - MARGIN * _scale;
        _leftLimit = MARGIN * _scale;
        _rightLimit = Screen.width - MARGIN * _scale;
        CustomAwake();
    }
    protected virtual void CustomAwake() {
    }
    private void Start() {
        AudioListener.volume = 1f;
        CustomStart();
    }
    protected virtual void CustomStart() {
    }
    private void Update() {
        CustomUpdate();
    }
    protected virtual void CustomUpdate() {
    }
    /// <summary>
    /// Exact float comparison works because the scale only ever holds 1, 0.75 or 0.5; the chosen
    /// array must contain the requested index.
    /// </summary>
    protected Font GetFont(int index) {
        if (_scale == 1f) {
            return fonts100[index];
        }
        if (_scale == 0.75f) {
            return fonts075[index];
        }
        return fonts050[index];
    }
    /// <summary>
    /// Maps 0–255 channel values to Unity's 0–1 range, so 255 becomes 1.
    /// </summary>
    public static Color GetRGB(int r, int g, int b) {
        return new Color(r / 255f, g / 255f, b / 255f);
    }
}
