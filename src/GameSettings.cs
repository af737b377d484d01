/*
 * Holds the track geometry as shared constants and the persisted game flags. The flags keep a
 * cached int, -1 until first read, and load PlayerPrefs only once. Their setters update the cache
 * and PlayerPrefs together.
 */
using UnityEngine;

public class GameSettings {
	public static float[] EDGES = new float[] { -13.725f, -8.25f, -2.775f, 2.775f, 8.25f,
		13.725f };
	/// <summary>
	/// Each centre sits midway between two neighbouring edges, so five lanes each 5.475 wide. For
	/// example, (2.775 + 8.25) / 2 = 5.5125.
	/// </summary>
	public static float[] CENTERS = new float[] { -10.9875f, -5.5125f, 0f, 5.5125f,
		10.9875f };

	// Boundaries.
	public const float LANE_EDGE = 2.775f;
	public const float LANE1_CENTER = 5.5125f;
	public const float LANE2_CENTER = 10.9875f;

	public const float BIKE_SIDE_LIMIT = 9f;
	public const float CAMERA_X_LIMIT = 5.5125f;

	public const int NO_OF_ACHIEV_IN_MENU = 3;

	public static bool SfxOn = true;
	public static bool MusicOn = true;

	public static bool IS_PAYED_VERSION = false;

	public static bool IS_BETA_VERSION = false;

	/// <summary>
	/// A value of -1 means not loaded yet, 0 means false and 1 means true.
	/// </summary>
	private static int _IsFullVersion = -1;
	private static int _DidShowTutorial = -1;

	public static bool IsFullVersion {
		/**
		 * Check if the game unlocked the Full versions
		 * @returns boolean
		 */
		get {
			if (IS_PAYED_VERSION) {
				return true;
			}
			if (_IsFullVersion < 0) {
				_IsFullVersion = PlayerPrefs.GetInt ("IsFullVersion", 0);
			}
			return _IsFullVersion == 1;
		}
		set {
			_IsFullVersion = value ? 1 : 0;
			PlayerPrefs.SetInt ("IsFullVersion", _IsFullVersion);
		}
	}

	public static bool DidShowTutorial {
		/**
		 * Check if the user watch the tutorial
		 * @returns boolean
		 */
		get {
			if (_DidShowTutorial < 0) {
				_DidShowTutorial = PlayerPrefs.GetInt ("_DidShowTutorial", 0);
			}
			return _DidShowTutorial == 1;
		}
		set {
			_DidShowTutorial = value ? 1 : 0;
			PlayerPrefs.SetInt ("_DidShowTutorial", _DidShowTutorial);
		}
	}
}
