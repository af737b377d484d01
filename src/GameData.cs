/*
 * Keeps the player's lifetime statistics, high score and achievement flags, loading them from
 * PlayerPrefs when the shared instance is first accessed and writing them back when asked. During
 * play the counters are raised in memory, and SetGameFinished saves them, adds the finished game's
 * duration, distance and score from GameContext, and unlocks any high-score achievements that have
 * been reached. The achievement flags also set a player level, which gives the score modifier.
 */
using System;
using UnityEngine;

// Manages game data for the player, including high scores

public class GameData {
	public int TotalProtonsCollected;
	public int TotalAtomsCollected;
	public int TotalAcceleratorsUsed;
	public int TotalCrashesSurvived;
	public float TotalGameDuration;
	public float TotalDistanceTravelled;
	public int TotalPowerUpsCollected;
	public int GamesFinished;
	public int HighScoreImprovments;
	public int HighScore;
	public bool HasJustImprovedHighScore;
	public static bool SummaryDidRestart;
	
	/// <summary>
	/// Missing keys load as 0. The constructor is private, so Current is the only way to get an
	/// instance.
	/// </summary>
	private GameData()
	{
		TotalProtonsCollected = PlayerPrefs.GetInt("TotalProtonsCollected", 0);
		TotalAtomsCollected = PlayerPrefs.GetInt("TotalAtomsCollected", 0);
		TotalAcceleratorsUsed = PlayerPrefs.GetInt("TotalAcceleratorsUsed", 0);
		TotalCrashesSurvived = PlayerPrefs.GetInt("TotalCrashesSurvived", 0);
		TotalGameDuration = PlayerPrefs.GetFloat("TotalGameDuration", 0);
		TotalDistanceTravelled = PlayerPrefs.GetFloat("TotalDistanceTravelled", 0);
		TotalPowerUpsCollected = PlayerPrefs.GetInt("TotalPowerUpsCollected", 0);
		GamesFinished = PlayerPrefs.GetInt("GamesFinished", 0);
		HighScore = PlayerPrefs.GetInt("HighScore", 0);
		HighScoreImprovments = PlayerPrefs.GetInt("HighScoreImprovments", 0);
	}
	
	// SINGLETON!
	static GameData _current = null;
	
	public static GameData Current
	{
		get {
			if(_current == null)
			{
				// make a new instance, if not set...
				_current = new GameData();
			}
			
			return _current;
		}
	}
	
	/// <summary>
	/// The next access to Current reloads from PlayerPrefs, so any in-memory changes not yet
	/// written are lost.
	/// </summary>
	public static void Destroy()
	{
		_current = null;
	}
	
	// Call to update the game data in player prefs
	public void UpdateData()
	{
		PlayerPrefs.SetInt("TotalProtonsCollected", TotalProtonsCollected);
		PlayerPrefs.SetInt("TotalAtomsCollected", TotalAtomsCollected);
		PlayerPrefs.SetInt("TotalAcceleratorsUsed", TotalAcceleratorsUsed);
		PlayerPrefs.SetInt("TotalCrashesSurvived", TotalCrashesSurvived);
	}
	
	// Call to update the game data in player prefs and increment the game finished
	public void SetGameFinished()
	{
		UpdateData();
		// The pre-increment stores the new count, e.g. 4 becomes 5 and 5 is saved.
		PlayerPrefs.SetInt("GamesFinished", ++GamesFinished);
		TotalGameDuration += GameContext.Current.gameDuration;
		PlayerPrefs.SetFloat("TotalGameDuration", TotalGameDuration);
		PlayerPrefs.SetInt("TotalPowerUpsCollected", TotalPowerUpsCollected);
		TotalDistanceTravelled += GameContext.Current.Bike.Distance;
		PlayerPrefs.SetFloat("TotalDistanceTravelled", TotalDistanceTravelled);
		
		// high score is special
		int currentScore = GameContext.Current.GetScore();
		// A tie does not count as an improvement.
		if(currentScore > HighScore)
		{
			HighScoreImprovments++;
			HighScore = currentScore;
			PlayerPrefs.SetInt("HighScore", currentScore);
			PlayerPrefs.SetInt("HighScoreImprovments", HighScoreImprovments);
			
			Achievement highScoreAchievmentOne = AchievementManager.GetAchievement(AchievementType.HighScoreImproved1);
			Achievement highScoreAchievmentTwo = AchievementManager.GetAchievement(AchievementType.HighScoreImproved2);
			Achievement highScoreAchievmentThree = AchievementManager.GetAchievement(AchievementType.HighScoreImproved3);
			
			TriggerAchievment(highScoreAchievmentOne.Type, highScoreAchievmentOne.Value, HighScoreImprovments);
			TriggerAchievment(highScoreAchievmentTwo.Type, highScoreAchievmentTwo.Value, HighScoreImprovments);
			TriggerAchievment(highScoreAchievmentThree.Type, highScoreAchievmentThree.Value, HighScoreImprovments);
			
			OpenFeintController.UpdateHighScore(currentScore);
			
			// This is set only from the third improvement onward and is never cleared in this
			// class.
			if(HighScoreImprovments > 2)
				HasJustImprovedHighScore = true;
		}
	}
	
	/// <summary>
	/// Each flag is stored under the enum value's name.
	/// </summary>
	public bool IsAchievementActive(AchievementType type)
	{
		// 1 = true, 0 = false
		return PlayerPrefs.GetInt(type.ToString(), 0) == 1;
	}
	
	public void SetAchievement(AchievementType type)
	{
		GameContext.Current.collectedAchievements.Add(type);
		PlayerPrefs.SetInt(type.ToString(), 1);
		OpenFeintController.UnlockAchievement(AchievementManager.GetAchievement(type).OpenfeintID);
	}
	
	/// <summary>
	/// An achievement unlocks at most once, when currentValue reaches the threshold. For example,
	/// with a threshold of 3 and a current value of 3, it unlocks and is shown.
	/// </summary>
	public void TriggerAchievment(AchievementType achievment, int achievmentValue, int currentValue)
	{
		if(currentValue >= achievmentValue && !IsAchievementActive(achievment)) {
			SetAchievement(achievment);
			
			GameContext.Current.GameGUI.ShowAchievement(achievment);
		}
	}
	
	public int GetPlayerLevel()
	{
		int playerLevel = 0;
		
		// This counts only enum values 0 to 29.
		for(int i = 0; i < 30; i++)
			if(IsAchievementActive((AchievementType)i))
				++playerLevel;
		
		return playerLevel;
	}
	
	public float GetPlayerScoreModifier()
	{
		// For example, 5 active achievements give 0.5, which becomes 1.0 in the full version.
		float modifier = GetPlayerLevel() * 0.1f;
		
		if(GameSettings.IsFullVersion)
			modifier += 0.5f;
		
		return modifier;
	}
	
	public int GetPlayerScoreModifierAsInt()
	{
		// A modifier of 1.0 gives 100.
		return Mathf.RoundToInt(GetPlayerScoreModifier() * 100.0f);
	}
	
	public static string FormatTime(float totalSeconds)
	{
		// For example, 125.6 rounds to 126, which formats as "02:06".
		return FormatTime(Mathf.RoundToInt(totalSeconds));
	}
	
	public static string FormatTime(int totalSeconds)
	{
		// Minutes are not capped at 59, so 3600 seconds formats as "60:00".
		return string.Format("{0:00}:{1:00}", totalSeconds / 60, totalSeconds % 60);
	}
}
