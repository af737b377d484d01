using UnityEngine;

public class FacebookButton : MonoBehaviour
{
	void onGUIUp(iPhoneTouch pTouch)
	{
		Debug.Log("Facebook button clicked (Android mode).");
		
		// Initialisation is repeated on every tap.
		bool isInitialized = FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		Debug.Log("Initialized.  Is the session already valid? " + isInitialized);
		
		string[] permissions = new string[] { "publish_stream", "offline_access", "publish_actions" };

		// login to Facebook with the given permissions
		FacebookAndroid.showLoginDialog (permissions);
		
		if (FacebookAndroid.isSessionValid())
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
