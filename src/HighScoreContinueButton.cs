/*
 * On tap release, loads the game scene if SummaryDidRestart is set, and the main menu otherwise.
 */
using UnityEngine;

public class HighScoreContinueButton : MonoBehaviour
{
	void onGUIUp(iPhoneTouch pTouch)
	{
		if (GameData.SummaryDidRestart)
			Application.LoadLevel("GameScene");
		else
			Application.LoadLevel("MainMenuScene");
	}
}
