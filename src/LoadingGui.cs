/*
 * Scales the background by screen height over 960 so its height fills the screen, then loads the
 * game scene as soon as Start runs.
 */
using UnityEngine;

public class LoadingGui : BaseGui {
    public GUIQuadObj menuBackground;
    protected override void CustomAwake() {
        base.CustomAwake();
        float backgroundScale = Screen.height / 960f;
        menuBackground.mScale = new Vector2(backgroundScale, backgroundScale);
        menuBackground.mLocation = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
    }
    protected override void CustomStart() {
        base.CustomStart();
        Application.LoadLevel("GameScene");
    }
}
