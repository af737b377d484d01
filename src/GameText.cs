/*
 * Creates and places the HUD's text objects from the GUI manager's text manager: the running score
 * beside the gauge, the hidden achievement notice text, one paused-menu line per listed mission,
 * and the paused level line. CustomAwake registers the instance in GameContext. CustomStart takes
 * positions from the GameGui's clock center, mission icons and header, so that layout must already
 * exist. UpdateScore then rewrites the score every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameText : BaseGui
{
	public GUITextObj txtScore;
	public GUITextObj txtAchievement;
	public GUITextObj txtPausedLevel;
	public GUITextObj[] txtPausedAchievementsText;
	
	public Vector2 clockCenter;
	
	private GameGui gameGui;
	
	protected override void CustomAwake ()
	{
		GameContext.Current.GameText = this;
	}
	
	protected override void CustomStart ()
	{
		// Takes the first GameGui found in the scene. Its laid-out positions anchor the texts
		// below.
		gameGui = GameObject.FindSceneObjectsOfType(typeof(GameGui))[0] as GameGui;
		
		txtScore = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtScore.SetFormat(GetFont(0), TextAlignment.Right, TextAnchor.UpperRight);
		// Clearing the material before setting text makes it build on the first Text assignment.
		txtScore.TextMaterial = null; // txtScore.TextMaterial only initialized w/ T set
		txtScore.Enabled = true;
		// The score is right-aligned, 32 units right of and 9 units above the clock center.
		txtScore.Location = clockCenter + new Vector2(32, -9) * Scale;
		txtScore.Text = "0";
		txtScore.TextMaterial.color = GetRGB(255, 255, 206);
		
		txtAchievement = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtAchievement.SetFormat(GetFont(0), TextAlignment.Left, TextAnchor.UpperLeft, 1.8f);
		txtAchievement.TextMaterial = null;
		txtAchievement.Enabled = false;
		// Placeholder text. ProcessShowAchievement replaces it and enables the object each time a
		// notice shows.
		txtAchievement.Text = "Test Text for\nyour Achievement";
		
		ArrayList achievements = AchievementManager.SortedAvailableAchievements;
		int numberOfActiveAchievements = Mathf.Min(achievements.Count, GameSettings.NO_OF_ACHIEV_IN_MENU);
		
		// Uses the same cap as GameGui, so there is one line per visible mission slot.
		txtPausedAchievementsText = new GUITextObj[numberOfActiveAchievements];
		
		for (int i = 0; i < numberOfActiveAchievements; ++i)
		{
			Achievement ach = (Achievement) achievements[i];
			
			txtPausedAchievementsText[i] = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
            txtPausedAchievementsText[i].SetFormat(GetFont(0), TextAlignment.Left, TextAnchor.UpperLeft, 2.0f);
			txtPausedAchievementsText[i].TextMaterial = null;
			txtPausedAchievementsText[i].Enabled = true;
			// Each mission line sits 80 units right of and 32 units above its icon's center.
			txtPausedAchievementsText[i].Location = gameGui.menuMissionIcons[i].mLocation + new Vector2(80, -32) * Scale;
            txtPausedAchievementsText[i].Text = string.Format(ach.Description, ach.Value);
		}

		txtPausedLevel = guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
        txtPausedLevel.SetFormat(GetFont(1), TextAlignment.Center, TextAnchor.MiddleCenter);
		txtPausedLevel.TextMaterial = null;
		txtPausedLevel.Enabled = true;
		// The level line is centered horizontally, 18 scaled units above header2's center.
		txtPausedLevel.Location = new Vector2(Screen.width * 0.5f, gameGui.menuHeader2.Location.y - 18 * Scale);
        txtPausedLevel.Text = string.Format("level: {0:00}", GameData.Current.GetPlayerLevel());
		
		StartCoroutine("UpdateScore");
	}
		
	IEnumerator UpdateScore()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.2f);
			
			// Zero-pads the distance to six digits: 1234 shows as "001234".
			txtScore.Text = GameContext.Current.Bike.Distance.ToString("000000");
		}
	}
}
