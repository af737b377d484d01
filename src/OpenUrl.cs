/*
 * Opens the set URL when an onGUIUp touch message arrives.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {
  public string URL;

  void onGUIUp(iPhoneTouch pTouch) {
    Application.OpenURL(URL);
  }
}
