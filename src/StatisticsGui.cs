/*
 * Lays out the statistics screen from the base scale. The header sits just below the upper limit,
 * the title is nudged by (-8, 2) scaled, and the back button is 48 scaled pixels from the left on
 * the same row. The summary header and panels stack the same way as on the end-of-run screen, with
 * each panel centred half its height below the previous one. On Android, the back or menu key
 * returns to the main menu.
 */
using UnityEngine;

public class StatisticsGui : BaseGui {
    public GUIQuadObj menuHeader;
    public GUIQuadObj menuTitle;
    public GUIQuadObj menuBackButton;
    public GUIQuadObj summaryHeader2;
    public GUIQuadObj[] summaryContent;
    protected override void CustomAwake() {
        base.CustomAwake();
        menuHeader.mScale = ScaleVector;
        menuHeader.mLocation = new Vector2(Screen.width * 0.5f, UpperLimit + menuHeader.mHeight * 0.5f * Scale);
        menuTitle.mScale = ScaleVector;
        menuTitle.mLocation = menuHeader.mLocation + new Vector2(-8f, 2f) * Scale;
        menuBackButton.mScale = ScaleVector;
        menuBackButton.mLocation = new Vector2(48f * Scale, menuHeader.mLocation.y);
        summaryHeader2.mScale = ScaleVector;
        summaryHeader2.mLocation = new Vector2(Screen.width * 0.5f, (212f + summaryHeader2.mHeight * 0.5f) * Scale);
        summaryContent[0].mScale = ScaleVector;
        summaryContent[0].mLocation = new Vector2(Screen.width * 0.5f, summaryHeader2.mLocation.y + summaryHeader2.mHeight * 0.5f * Scale + summaryContent[0].mHeight * 0.5f * Scale);
        for (int i = 1; i < summaryContent.Length; i++) {
            summaryContent[i].mScale = ScaleVector;
            summaryContent[i].mLocation = new Vector2(Screen.width * 0.5f, summaryContent[i - 1].mLocation.y + summaryContent[i - 1].mHeight * 0.5f * Scale + summaryContent[i].mHeight * 0.5f * Scale);
        }
    }
    protected override void CustomUpdate() {
        base.CustomUpdate();
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu)) {
                Application.LoadLevel("MainMenuScene");
            }
        }
    }
}
