// Stand-in for the Facebook plug-in, a sign-in service that is not rebuilt: a session opens when
// the login dialog is shown, and a post is only logged.
using UnityEngine;

public static class FacebookAndroid
{
    static bool sessionOpen;

    /// <summary>Returns whether a session is already open.</summary>
    public static bool init(string appId) { return sessionOpen; }

    public static void showLoginDialog(string[] permissions)
    {
        Debug.Log("Facebook login asked for: " + string.Join(", ", permissions));
        sessionOpen = true;
    }

    public static bool isSessionValid() { return sessionOpen; }

    public static void showPostMessageDialogWithOptions(string url, string description, string imageUrl, string caption)
    {
        Debug.Log("Facebook post: " + description + " (" + url + ")");
    }
}
