// Stand-in for the Facebook plug-in, a sign-in service that is not rebuilt: the login dialog opens
// a session when it closes, a frame after it is shown, and a post is only logged.
using UnityEngine;

public static class FacebookAndroid
{
    static int loginFrame = -1;

    /// <summary>Returns whether a session is already open.</summary>
    public static bool init(string appId) { return isSessionValid(); }

    public static void showLoginDialog(string[] permissions)
    {
        Debug.Log("Facebook login asked for: " + string.Join(", ", permissions));
        if (loginFrame < 0) loginFrame = Engine.frame;
    }

    public static bool isSessionValid() { return loginFrame >= 0 && Engine.frame > loginFrame; }

    public static void showPostMessageDialogWithOptions(string url, string description, string imageUrl, string caption)
    {
        Debug.Log("Facebook post: " + description + " (" + url + ")");
    }
}
