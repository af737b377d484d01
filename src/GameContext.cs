/*
 * Keeps one shared, lazily created record of the current ride: links to its caches, bike, managers
 * and camera, plus powerup flags, counters and score parts. Every access goes through Current,
 * which builds the instance on first use. DestroyContext drops it, so the next access starts fresh
 * in the Playing stage and state. The score methods recompute from the counters and also store
 * each partial result in the public fields.
 */
using UnityEngine;
using System.Collections;

public class GameContext {

	private static GameContext _current;
	public CacheArray ObstaclesCache { get; set; }
	public GameObjectCache CollectibleCache { get; set; }
	public BikeControl Bike { get; set; }
	public GameManager GameManager { get; set; }
	public GameGui GameGUI { get; set;}
	public GameText GameText { get;set; }
	public Camera Camera { get; set; }

	public bool PowerupJet;
	public bool PowerupCannon;
	public bool PowerupMagnet;
	public GameState GameState;
	public GameStage GameStage;
	public int ProtonsCollected;
	public int AtomsCollected;
	public float timeSincePowerup;
	public float gameDuration;
	public float TunnelRotation;

	public ArrayList collectedAchievements =  new ArrayList();

	public int AcceleratorsUsed;
	public int CrashesSurvived;
	public int PowerupsCollected;
		
	private GameContext(){
		GameStage = GameStage.Playing;
		GameState = GameState.Playing;
	}

	public static GameContext Current {
		get {
			// The constructor is private, so only this getter can make the instance.
			if (_current == null){
				_current = new GameContext();
				Debug.Log("GameContext Created");
			}
			return _current;
		}
	}

	/// <summary>
	/// Dropping the reference means any later Current call builds a new, reset context.
	/// </summary>
	public static void DestroyContext(){
		_current = null;
		Debug.Log("GameContext Destroyed");
	}
	
	// Score details	

	public int DistanceTraveledScore = 0;
	public int BaseScore = 0;
	public int MultiplierScore = 0;
	public int TotalScore = 0;
	public int Distance = 0;

	public void UpdateGameData() {
		GetScore ();
	}

	public int GetScore() {
		// GetBaseScore is computed twice here, once directly and once inside GetMultiplierScore.
		// For example, 100 distance (400), 5 protons (50) and 1 atom (200) give a base of 650, and
		// a modifier of 0.5 adds 325, for 975.
		TotalScore = GetBaseScore () + GetMultiplierScore ();
		return TotalScore;
	}

	public int GetMultiplierScore() {
		MultiplierScore = Mathf.RoundToInt (GetBaseScore () * GameData.Current.GetPlayerScoreModifier());
		return MultiplierScore;
	}

	public int GetBaseScore() {
		BaseScore = Mathf.RoundToInt (GetDistanceScore () + GetProtonsScore() + GetAtomsScore () + GetPowerupScore () + GetAcceleratorScore());
		return BaseScore;
	}

	public int GetDistanceScore() {
		// Reads Current.Bike, so the bike must be assigned before any score is requested.
		Distance = Mathf.RoundToInt(Current.Bike.Distance);
		DistanceTraveledScore = Distance * 4;
		return DistanceTraveledScore;
	}
	
	public int GetProtonsScore() {
		return Current.ProtonsCollected * 10;
	}

	public int GetAtomsScore() {
		return Current.AtomsCollected * 200;
	}

	public int GetPowerupScore() {
		return Current.PowerupsCollected * 100;
	}

	public int GetAcceleratorScore() {
		return Current.AcceleratorsUsed * 100;
	}
}
