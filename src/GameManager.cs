using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public Transform[] androidAdPrefabs;

	private void Awake () {
		// timeScale is static and a pause sets it to 0. Resetting it here keeps a new scene from
		// starting frozen.
		Time.timeScale = 1f;
	}

	private void Start () {
		GameContext.Current.GameManager = this;
		GameContext.Current.Camera = Camera.mainCamera;
		StartCoroutine ("PowerupTTL");
		StartCoroutine ("UpdateGameData");
		StartCoroutine ("CheckAchievements");
		StartCoroutine ("StartGameMessage");
	}

	void Update () {
		if (GameContext.Current.GameStage == GameStage.Playing) {
			GameContext.Current.gameDuration += Time.deltaTime;
		}

		// Rotates 60 degrees per second and wraps to stay within about 0–360.
		GameContext.Current.TunnelRotation += 60 * Time.deltaTime;
		if (GameContext.Current.TunnelRotation > 360) {
			GameContext.Current.TunnelRotation -= 360;
		}
	}

	void OnDestroy() {
		print ("Script was destroyed");
		// Leaving while paused is the pause menu's Retry or Quit: the ride's state goes, as it
		// does when the summary is left. A crash's way to the summary keeps it for the summary.
		if (Time.timeScale == 0) {
			ActionManager.DestroyActionManager();
			GameContext.DestroyContext();
			GameData.Destroy();
		}
	}

	private IEnumerator CheckAchievements() {
		while (true) {
			yield return new WaitForSeconds(1f/3f);
			ActionManager.Current.EvaluateAchievmentsRealtime ();
		}
	}

	private IEnumerator PowerupTTL() {
		while (true) {
			// Every frame adds its own scaled time, so while paused (timeScale 0) this stops
			// advancing.
			yield return null;
			GameContext.Current.timeSincePowerup+=Time.deltaTime;
		}
	}

	private IEnumerator UpdateGameData() {
		while (true) {
			yield return new WaitForSeconds(1);
			GameData.Current.UpdateData();
		}
	}

	private IEnumerator StartGameMessage() {
		yield return new WaitForSeconds(3);
		GameContext.Current.GameGUI.ShowGuiMessage (GuiMessage.StartGame);
		yield return new WaitForSeconds(5);
		GameContext.Current.GameGUI.ShowGuiMessage (GuiMessage.PowerupMagnet);
	}
	
	public void TogglePause() {
		// Pause state is read from timeScale itself, so any other code that sets timeScale also
		// flips this toggle.
		if (Time.timeScale != 0) {
			Time.timeScale = 0;
			GameContext.Current.GameGUI.SetMenuVisible(true);
			Debug.Log("Game is PAUSED");
		} 
		else {
			Time.timeScale = 1;
			GameContext.Current.GameGUI.SetMenuVisible(false);
			Debug.Log("Game is RUNNING");
		}
	}
}
