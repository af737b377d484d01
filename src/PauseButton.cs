/*
 * Toggles pause through the game manager when this element gets a release.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
    private void onGUIUp(iPhoneTouch pTouch) {
        GameContext.Current.GameManager.TogglePause();
    }
}
