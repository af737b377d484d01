/*
 * Fills the statistics screen with a title and two columns of lifetime figures from GameData,
 * placed from StatisticsGui's second header, which that screen's Awake has already laid out.
 * Labels are left-aligned and values right-aligned in the same order, one per line, so the rows
 * pair up.
 */
using UnityEngine;

public class StatisticsText : BaseGui {
    private StatisticsGui sGui;
    public GUITextObj TitleText;
    public GUITextObj DetailsText;
    public GUITextObj Details2Text;
    protected override void CustomStart() {
        // Takes the first StatisticsGui found, so the scene must contain one.
        sGui = Object.FindSceneObjectsOfType(typeof(StatisticsGui))[0] as StatisticsGui;
        TitleText = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        TitleText.SetFormat(GetFont(0), TextAlignment.Center, TextAnchor.MiddleCenter, 0f, 0f);
        TitleText.TextMaterial = null;
        TitleText.Enabled = true;
        TitleText.Location = new Vector2(sGui.summaryHeader2.mLocation.x, sGui.summaryHeader2.mLocation.y - 20f * Scale);
        TitleText.Text = "STATISTICS";
        DetailsText = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        DetailsText.SetFormat(GetFont(1), TextAlignment.Left, TextAnchor.UpperLeft, 3f, 0f);
        DetailsText.TextMaterial = null;
        DetailsText.Enabled = true;
        // Both columns are inset 32 scaled pixels from the header's edges: with the header centred
        // at 480, 600 wide and at scale 1, labels start at 212 and values end at 748.
        DetailsText.Location = new Vector2(sGui.summaryHeader2.mLocation.x - sGui.summaryHeader2.mWidth * 0.5f * Scale + 32f * Scale, sGui.summaryHeader2.mLocation.y + 96f * Scale);
        string labels = "BEST SCORE:\nLEVEL:\nSCORE MULTIPLIER:\n\nTIME SPENT:\nGAMES PLAYED:\nDISTANCE COVERED:\nPROTONS COLLECTED:\nATOMS COLLECTED:\nPOWER-UPS COLLECTED:\nACCELERATORS PASSED:\nCRASHES SURVIVED:";
        DetailsText.Text = labels;
        Details2Text = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        Details2Text.SetFormat(GetFont(1), TextAlignment.Right, TextAnchor.UpperRight, 3f, 0f);
        Details2Text.TextMaterial = null;
        Details2Text.Enabled = true;
        Details2Text.Location = new Vector2(sGui.summaryHeader2.mLocation.x + sGui.summaryHeader2.mWidth * 0.5f * Scale - 32f * Scale, sGui.summaryHeader2.mLocation.y + 96f * Scale);
        // The blank line after the multiplier matches the one in the labels. The multiplier shows
        // as two digits with a plus, so 5 becomes +05%, and distance is truncated to whole units.
        string values = string.Format("{0}\n{1}\n{2}\n\n{3}\n{4}\n{5}\n{6}\n{7}\n{8}\n{9}\n{10}", new object[] { GameData.Current.HighScore, GameData.Current.GetPlayerLevel().ToString("00"), string.Format("+{0:00}%", GameData.Current.GetPlayerScoreModifierAsInt()), GameData.FormatTime(GameData.Current.TotalGameDuration), GameData.Current.GamesFinished.ToString("00"), (int)GameData.Current.TotalDistanceTravelled, GameData.Current.TotalProtonsCollected, GameData.Current.TotalAtomsCollected, GameData.Current.TotalPowerUpsCollected, GameData.Current.TotalAcceleratorsUsed, GameData.Current.TotalCrashesSurvived });
        Details2Text.Text = values;
        Debug.Log(values);
    }
}
