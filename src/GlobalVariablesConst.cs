/// <summary>
/// Shared enums and one struct give names to game state, stage, movement, obstacles, powerups,
/// streets, bike position, achievements and GUI messages, and several pin explicit numbers.
/// </summary>
public enum GameState {
	Playing,
	Paused
}

public enum GameStage {
	Initialising,
	Initialised,
	Playing,
	Ending,
	Ended
}

public enum PlayerMoveDirection {
  /// <summary>
  /// The values -1, 0 and 1 line up with BikePosition Left, Center and Right.
  /// </summary>
  None = 0,
	MoveLeft = -1,
	MoveRight = 1,
}

public struct PlayerAction {
  public PlayerMoveDirection MoveDirection;
  public int NextLocation;
}

public enum ObstacleType {
  /// <summary>
  /// With None at -1, AlternatingEW is 0 and each later member counts up from there.
  /// </summary>
  None = -1,
	AlternatingEW = 0,
	RotatingEW,
	SlidingEW,
	Collectible,
	Long8EW,
	Accelerator,
	AlternatingLeftEW,
	AlternatingRightEW,
	PermanentLeftEW,
	PermanentRightEW,
	CollectibleLarge,
	PowerupBox,
	PermanentEW,
	Long01EW,
  Long01BottomOpenEW,
  PermanentDoubleEW,
  CollectibleLargeRandom,
  Long10SW,
  Long3SW,
}

public enum PowerupType {
  None,
  Jet,
  Cannon,
  Magnet,
}

public enum StreetType {
  Street,
  Tunnel,
  Street5,
}

public enum BikePosition {
	Left = -1,
	Center = 0,
	Right = 1,
}

public enum AchievementType {
  /// <summary>
  /// With None at -1, SessionProtons1 is 0 and later members follow in order.
  /// </summary>
  None = -1,
  SessionProtons1,
  SessionProtons2,
  SessionProtons3,
  SessionAtoms1,
  SessionAtoms2,
  SessionAtoms3,
  SessionAccelerator1,
  SessionAccelerator2,
  SessionAccelerator3,
  SessionSurvive1,
  SessionSurvive2,
  SessionSurvive3,
  SessionNoPoweupPoints1,
  SessionNoPoweupPoints2,
  SessionNoPoweupPoints3,
  TotalProtons1,
  TotalProtons2,
  TotalProtons3,
  TotalAtoms1,
  TotalAtoms2,
  TotalAtoms3,
  TotalAccelerator1,
  TotalAccelerator2,
  TotalAccelerator3,
  TotalSurvive1,
  TotalSurvive2,
  TotalSurvive3,
  HighScoreImproved1,
  HighScoreImproved2,
  HighScoreImproved3,
}

public enum GuiMessage {
  None,
  StartGame,
  PowerupJet,
  PowerupCannon,
  PowerupMagnet,
}
