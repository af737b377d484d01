public class PauseButton : UnityEngine.MonoBehaviour {
    public PauseButton() {
    }
    private void onGUIUp(iPhoneTouch pTouch) {
        // Pausing and resuming both go through the one toggle on the game manager.
        GameContext.Current.GameManager.TogglePause();
    }
}
