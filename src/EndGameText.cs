/*
 * Creates the five text objects of the end-of-run summary in Start. Each is taken from the GUI
 * manager's text pool on this object's layer, formatted, placed relative to EndGameGui's second
 * header, and left disabled until EndGameGui's coroutine enables and fills it. Placement relies on
 * EndGameGui positioning that header in its Awake, which runs before any Start.
 */
using UnityEngine;

public class EndGameText : BaseGui {
    private const float DETAILS_MARGIN_SIDE = 240f;
    public GUITextObj txtSummaryScore;
    public GUITextObj txtSummaryLeft;
    public GUITextObj txtSummaryRight;
    public GUITextObj txtSummaryAchievements;
    public GUITextObj txtLevel;
    private EndGameGui gameGui;
    protected override void CustomStart() {
        base.CustomStart();
        // Takes the first EndGameGui found, so the scene must contain one.
        gameGui = Object.FindSceneObjectsOfType(typeof(EndGameGui))[0] as EndGameGui;
        txtSummaryScore = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtSummaryScore.SetFormat(GetFont(1), TextAlignment.Center, TextAnchor.MiddleCenter, 0f, 0f);
        txtSummaryScore.TextMaterial = null;
        txtSummaryScore.Enabled = false;
        txtSummaryScore.Location = new Vector2(Screen.width * 0.5f, gameGui.summaryHeader2.mLocation.y - 16f * Scale);
        txtSummaryScore.Text = "SCORE: 000000";
        txtSummaryLeft = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtSummaryLeft.SetFormat(GetFont(0), TextAlignment.Left, TextAnchor.UpperLeft, 3f, 0f);
        txtSummaryLeft.TextMaterial = null;
        txtSummaryLeft.Enabled = false;
        // The two columns sit 240 scaled pixels either side of the centre and anchor on their
        // outer edges, so text grows inward; at scale 0.75 that is 180 pixels each way.
        txtSummaryLeft.Location = new Vector2(Screen.width * 0.5f - DETAILS_MARGIN_SIDE * Scale, gameGui.summaryHeader2.mLocation.y + 64f * Scale);
        txtSummaryLeft.Text = string.Empty;
        txtSummaryRight = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtSummaryRight.SetFormat(GetFont(0), TextAlignment.Right, TextAnchor.UpperRight, 3f, 0f);
        txtSummaryRight.TextMaterial = null;
        txtSummaryRight.Enabled = false;
        txtSummaryRight.Location = new Vector2(Screen.width * 0.5f + DETAILS_MARGIN_SIDE * Scale, gameGui.summaryHeader2.mLocation.y + 64f * Scale);
        txtSummaryRight.Text = string.Empty;
        txtSummaryAchievements = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtSummaryAchievements.SetFormat(GetFont(1), TextAlignment.Center, TextAnchor.MiddleCenter, 0f, 0f);
        txtSummaryAchievements.TextMaterial = null;
        txtSummaryAchievements.Enabled = false;
        txtSummaryAchievements.Location = new Vector2(Screen.width * 0.5f, gameGui.summaryHeader2.mLocation.y + 380f * Scale);
        txtSummaryAchievements.Text = "achievements unlocked";
        txtLevel = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtLevel.SetFormat(GetFont(1), TextAlignment.Center, TextAnchor.MiddleCenter, 0f, 0f);
        txtLevel.TextMaterial = null;
        txtLevel.Enabled = false;
        txtLevel.Location = new Vector2(Screen.width * 0.5f, UpperLimit + 68f * Scale);
        // Starts at the current level; EndGameGui rewrites it while revealing achievements.
        txtLevel.Text = string.Format("level: {0:00}", GameData.Current.GetPlayerLevel());
    }
}
