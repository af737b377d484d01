/*
 * On release, opens the high score scene after a new high score and notes whether this was retry;
 * otherwise it restarts the game or returns to the menu.
 */
using UnityEngine;

public class SummaryQuitButton : MonoBehaviour {
    public bool isRestart;
    private void onGUIUp(iPhoneTouch pTouch) {
        if (GameData.Current.HasJustImprovedHighScore) {
            GameData.SummaryDidRestart = isRestart;
            Application.LoadLevel("HighScoreScene");
        } else if (isRestart) {
            Application.LoadLevel("GameScene");
        } else {
            Application.LoadLevel("MainMenuScene");
        }
    }
}
