/*
 * Handles a tap release by starting the Facebook plugin, opening a login dialog with three publish
 * permissions, then opening a post dialog with a link, the player's high score and a caption.
 * onGUIUp is written as an iterator so that it can wait across frames.
 */
using UnityEngine;
using System.Collections;

public class FacebookButton : MonoBehaviour
{
	IEnumerator onGUIUp(iPhoneTouch pTouch)
	{
		Debug.Log("Facebook button clicked (Android mode).");
		
		bool isInitialized = FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		Debug.Log("Initialized.  Is the session already valid? " + isInitialized);
		
		string[] permissions = new string[] { "publish_stream", "offline_access", "publish_actions" };

		// login to Facebook with the given permissions; the dialog answers on a later frame
		FacebookAndroid.showLoginDialog (permissions);
		
		// The login dialog answers on a later frame, so this polls the session once per frame with
		// no time limit. The post dialog opens only after the session reports valid.
		while (!FacebookAndroid.isSessionValid())
			yield return null;
		
		{
			string url = "http://www.facebook.com/ExampleGameStudio?sk=app_YOUR_FACEBOOK_APP_ID";
			string descr = System.String.Format("Night Ride: I just scored {0} points",GameData.Current.HighScore);
			string imageUrl = "http://promo.example/promoImages/icon90.gif";
			string caption = "Do you have what it takes to beat my score?\r\nTry 'Night Ride' for FREE on the Android Market.";
			
			FacebookAndroid.showPostMessageDialogWithOptions(url, descr, imageUrl, caption);
			
			Debug.Log("Sending FACEBOOK data requested.");
		}
	}
}
