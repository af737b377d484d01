public class SummaryQuitButton : UnityEngine.MonoBehaviour {
    public bool isRestart;
    public SummaryQuitButton() {
    }
    /// <summary>
    /// Quit and Retry share this handler. When a new high score was set, the high-score scene comes
    /// first and receives the choice.
    /// </summary>
    private void onGUIUp(iPhoneTouch pTouch) {
        if (GameData.Current.HasJustImprovedHighScore) {
            GameData.SummaryDidRestart = isRestart;
            UnityEngine.Application.LoadLevel("HighScoreScene");
        } else if (isRestart) {
            UnityEngine.Application.LoadLevel("GameScene");
        } else {
            UnityEngine.Application.LoadLevel("MainMenuScene");
        }
    }
}
