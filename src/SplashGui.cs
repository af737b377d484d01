/// <summary>
/// Splash screen. Awake sets the screen sleep timeout to zero, scales the background by screen
/// height over 960, centres it, and instantiates each prefab in androidAdPrefabs when this is not
/// the full version. Start runs a coroutine that loads the main menu at once. In beta builds it
/// instead waits three seconds and loads the menu only within a fixed calendar window; outside that
/// window it just logs that the build has expired.
/// </summary>
public class SplashGui : BaseGui {
    public GUIQuadObj menuBackground;
    public UnityEngine.Transform[] androidAdPrefabs;
    public SplashGui() {
    }
    protected override void CustomAwake() {
        base.CustomAwake();
        UnityEngine.Screen.sleepTimeout = 0f;
        float backgroundScale = UnityEngine.Screen.height / 960f;
        menuBackground.mScale = new UnityEngine.Vector2(backgroundScale, backgroundScale);
        menuBackground.mLocation = new UnityEngine.Vector2(UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.5f);
        if (!GameSettings.IsFullVersion) {
            foreach (UnityEngine.Transform adPrefab in androidAdPrefabs) {
                UnityEngine.Object.Instantiate(adPrefab);
            }
        }
    }
    protected override void CustomStart() {
        base.CustomStart();
        base.StartCoroutine("StartGame");
    }
    private System.Collections.IEnumerator StartGame() {
        if (GameSettings.IS_BETA_VERSION) {
            int year = System.DateTime.Now.Year;
            int month = System.DateTime.Now.Month;
            if (year == 2012 && month < 3) {
                yield return new UnityEngine.WaitForSeconds(3f);
                UnityEngine.Application.LoadLevel("MainMenuScene");
            } else {
                UnityEngine.Debug.Log((object)"BETA VERSION HAS EXPIRED");
            }
        } else {
            UnityEngine.Application.LoadLevel("MainMenuScene");
        }
    }
}
