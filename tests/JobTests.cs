/*
 * Each test plays the game through GameTest's player commands (tap, wait, hold, tilt, press),
 * starting from the state that the base constructor resets. It then checks the outcome through
 * scene objects, logged lines, played clips and PlayerPrefs. Ahead places an obstacle a few units
 * in front of the bike, so that a pick-up, boost or crash happens within about a second of game
 * time. The last test runs Program.Main twice against one prefs file, so progress has to pass
 * through that file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, started as the player starts it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void SplashScreenScalesItsBackgroundShowsTheAdAndOpensTheMenu()
    {
        // Engine.LoadScene is used instead of Load so that no frame runs before the checks. (320,
        // 480) is the centre of the stub's default 640 by 960 screen.
        Engine.LoadScene("SplashScene");
        Assert.Equal(new Vector2(320, 480), Find<SplashGui>().menuBackground.mLocation);
        Assert.Contains(UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject)), o => o.name == "AdPlaceholder");
        // A single frame is enough for the splash screen to move on to the menu.
        Player.Frames(1);
        Assert.Equal("MainMenuScene", Engine.SceneName);
    }

    [Fact]
    public void MenuButtonsClickAndOpenTheirScenesAndBackReturnsToTheMenu()
    {
        Load("MainMenuScene");
        Run("tap 320 520");
        // The scene change is checked three ways: by the log line, by the click sound and by the
        // name of the current scene.
        Assert.True(Logged("Opening scene: StatisticsScene"));
        Assert.Contains(AudioSource.Played, clip => clip.name == "Click");
        Assert.Equal("StatisticsScene", Engine.SceneName);
        // The second tap is the statistics screen's back button, which leads to the menu, where
        // the next tap opens the upgrade screen.
        Run("wait 0.1", "tap 48 144");
        Assert.Equal("MainMenuScene", Engine.SceneName);
        Run("tap 320 640");
        Assert.Equal("UpgradeScene", Engine.SceneName);
    }

    [Fact]
    public void WebButtonOpensItsAddress()
    {
        Load("MainMenuScene");
        Run("tap 160 800");
        Assert.True(Logged("OpenURL: http://www.example.com/"));
    }

    [Fact]
    public void FacebookButtonLogsInAndPostsTheStoredHighScore()
    {
        // The stored score has to appear in the text of the post.
        PlayerPrefs.SetInt("HighScore", 1234);
        Load("MainMenuScene");
        Run("tap 480 800");
        Assert.True(Logged("Facebook login asked for: publish_stream"));
        // The Facebook stub treats a session as valid only on a frame after the one that showed
        // the login dialog. Waiting 0.1 seconds lets the session open, so the post can go out.
        Run("wait 0.1");
        Assert.True(Logged("I just scored 1234 points"));
    }

    [Fact]
    public void MusicPlaysARandomClipAndTheNextWhenItEnds()
    {
        Load("MainMenuScene");
        AudioSource music = Find<MusicManager>().audio;
        Assert.True(music.isPlaying);
        int restarts = 0;
        // 350 frames, which is seven seconds if frames run at the 50 per second that the FPS check
        // in the ride test expects.
        for (int i = 0; i < 50 * 7; i++)
        {
            bool wasPlaying = music.isPlaying;
            Player.Frames(1);
            // A restart is counted when a frame that began silent ends with music playing, meaning
            // one clip ended and another began.
            if (!wasPlaying && music.isPlaying) restarts++;
        }
        Assert.True(restarts >= 1);
    }

    [Fact]
    public void LoadingScreenScalesItsBackgroundAndLoadsTheGame()
    {
        Engine.LoadScene("LoadingScene");
        // The same (320, 480) centre check as on the splash screen, followed by one frame that
        // opens the game.
        Assert.Equal(new Vector2(320, 480), Find<LoadingGui>().menuBackground.mLocation);
        Player.Frames(1);
        Assert.Equal("GameScene", Engine.SceneName);
    }

    [Fact]
    public void RideGoesForwardOverStreetsWithTheCameraScoreGaugeAndMessages()
    {
        Load("GameScene");
        // After four seconds the bike is expected to ride at between 20 and 30 units a second and
        // to be more than 60 units along z.
        Run("wait 4");
        Assert.InRange(Bike.body.velocity.z, 20f, 30f);
        Assert.True(Bike.body.position.z > 60);
        Assert.True(UnityEngine.Object.FindSceneObjectsOfType(typeof(StreetControl)).Length >= 3);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Building"));
        // The camera must sit 4 units behind the bike, compared to one decimal place.
        Assert.Equal(-4f, Camera.mainCamera.transform.position.z - Bike.body.position.z, 1);
        // The score text is the distance padded to six digits, for example 123.7 becomes "000124".
        // Only the first five characters are compared, so the check still passes if the last digit
        // has moved on since the text was set.
        Assert.Equal(Bike.Distance.ToString("000000"), GameContext.Current.GameText.txtScore.Text, (a, b) => a.Substring(0, 5) == b.Substring(0, 5));
        GameGui gui = GameContext.Current.GameGUI;
        Assert.Equal(BaseGui.GetRGB(106, 195, 0), gui.engineCells[0].Tint);
        Assert.True(gui.messageStartGame.Visible);
        Assert.StartsWith("FPS:50.00", Find<FPS>().guiText.text);
    }

    [Fact]
    public void ArrowsChangeLaneAndSpaceLiftsTheBikeAndAddsSpeed()
    {
        Load("GameScene");
        // The waits give each lane change time to finish. Left from the starting lane ends at
        // CENTERS[1], and right then ends at CENTERS[2].
        Run("wait 1", "hold LeftArrow 0.2", "wait 1");
        Assert.Equal(GameSettings.CENTERS[1], Bike.body.position.x);
        Run("hold RightArrow 0.2", "wait 1");
        Assert.Equal(GameSettings.CENTERS[2], Bike.body.position.x);
        Run("hold Space 1.5");
        Assert.True(Bike.body.velocity.z > 40);
        // Holding Space is expected to tilt the lift to an x angle between 320 and 340 degrees.
        Assert.InRange(Bike.liftTransform.localEulerAngles.x, 320f, 340f);
        Application.platform = RuntimePlatform.Android;
        // With the platform set to Android, a tilt of 0.6 on y for 0.2 seconds brings the bike
        // back to CENTERS[1]. Because Space is released, the speed must also fall below 30.
        Run("tilt 0 0.6 0", "wait 0.2", "tilt 0 0 0", "wait 1");
        Assert.Equal(GameSettings.CENTERS[1], Bike.body.position.x);
        Assert.True(Bike.body.velocity.z < 30);
        // A screen hold at (320, 700) has to give the same boost on the Android platform.
        Run("hold 320 700 1.5");
        Assert.True(Bike.body.velocity.z > 40);
    }

    [Fact]
    public void ProtonsAndAtomsAreCountedScoredShownAndReturned()
    {
        Load("GameScene");
        Transform proton = GameContext.Current.CollectibleCache.GetFirstItem();
        // The proton sits 8 units ahead and the atom 14 units ahead, both within the distance
        // covered in 1.5 seconds.
        proton.position = Bike.body.position + new Vector3(0, 0, 8);
        Transform atom = Ahead(ObstacleType.CollectibleLarge, 14);
        Run("wait 1.5");
        Assert.Equal(1, GameContext.Current.ProtonsCollected);
        Assert.Equal(1, GameContext.Current.AtomsCollected);
        // The collected proton is only deactivated, while the atom is expected to be gone entirely
        // and to compare equal to null.
        Assert.False(proton.gameObject.active);
        Assert.True(atom == null);
        Assert.Equal(210, GameContext.Current.GetProtonsScore() + GameContext.Current.GetAtomsScore());
        Assert.Contains(AudioSource.Played, clip => clip.name == "CollectAtom1");
    }

    [Fact]
    public void AcceleratorBoostsCountsAndLightsItsArrows()
    {
        Load("GameScene");
        Run("wait 1");
        Transform accelerator = Ahead(ObstacleType.Accelerator, 10);
        Run("wait 0.5");
        // Both the run's count and the total are expected to read 1 after a single accelerator.
        Assert.True(Logged("Accelerators: 1 | Total Accelerators: 1"));
        Assert.True(Bike.velocityModifier > 1.4f);
        // Every arrow of the accelerator that was hit must show its lit sprite and hide its unlit
        // one.
        Assert.All(accelerator.GetComponent<Accelerator>().arrows, arrow => Assert.True(arrow.arrowOn.enabled && !arrow.arrowOff.enabled));
    }

    [Fact]
    public void PowerupBoxGivesAPowerupAndShowsItsMessage()
    {
        Load("GameScene");
        Run("wait 1");
        Transform box = Ahead(ObstacleType.PowerupBox, 10);
        Run("wait 0.5");
        Assert.Equal(1, GameContext.Current.PowerupsCollected);
        Assert.True(box == null);
        GameContext context = GameContext.Current;
        // The test accepts any of the three powerups, each with its own message. The cannon must
        // also show its third ammo cell.
        Assert.True(context.PowerupJet && context.GameGUI.messageJet.Visible
            || context.PowerupCannon && context.GameGUI.messageCannon.Visible && context.GameGUI.ammoCells[2].Visible
            || context.PowerupMagnet && context.GameGUI.messageMagnet.Visible);
    }

    [Fact]
    public void WallKillsTheBikeFinishesTheGameAndShowsTheSummary()
    {
        Load("GameScene");
        Run("wait 1");
        Ahead(ObstacleType.PermanentEW, 10);
        // The frame's local position is taken before the crash, so the test can check that the
        // crash lifts it by more than one unit.
        Vector3 frame = Bike.bikeBodyTransform.GetChild(0).localPosition;
        Run("wait 1");
        Assert.True(Logged("Killed by: ElectricWall"));
        Assert.Equal(GameStage.Ending, GameContext.Current.GameStage);
        Assert.Equal(1, PlayerPrefs.GetInt("GamesFinished", 0));
        Assert.True(Bike.bikeBodyTransform.GetChild(0).localPosition.y > frame.y + 1);
        // About 3.5 seconds in all after the crash, the end scene must have opened.
        Run("wait 2.5");
        Assert.Equal("EndGameScene", Engine.SceneName);
        Load("GameScene");
        // After the reload, a sliding wall from the new game's cache must have its slider away
        // from x = 0.
        Assert.NotEqual(0f, Ahead(ObstacleType.SlidingEW, 100).GetComponent<SlidingElectricWall>().slider.localPosition.x);
    }

    [Fact]
    public void PauseFreezesTheGameShowsTheMenuAndItsButtonsWork()
    {
        Load("GameScene");
        Run("wait 1", "tap 560 144");
        GameGui gui = GameContext.Current.GameGUI;
        // A time scale of 0 is what stops the ride. The next wait checks that z does not change.
        Assert.Equal(0, Time.timeScale);
        Assert.True(gui.menuBackground.Visible && gui.menuMissionIcons[2].Visible);
        Assert.Equal("level: 00", GameContext.Current.GameText.txtPausedLevel.Text);
        // This is the first mission text, the same one that the tier test below shows when it is
        // reached.
        Assert.Equal("collect 50 protons\nin one game", GameContext.Current.GameText.txtPausedAchievementsText[0].Text);
        float z = Bike.body.position.z;
        Run("wait 1");
        Assert.Equal(z, Bike.body.position.z);
        // The resume button brings the time scale back to 1, and half a second later the bike has
        // moved on.
        Run("tap 533 850", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Bike.body.position.z > z);
        Application.platform = RuntimePlatform.Android;
        // On Android, Escape pauses the game again. The tap that follows is the pause menu's
        // button for the main menu.
        Run("press Escape");
        Assert.Equal(0, Time.timeScale);
        Run("tap 107 850");
        Assert.Equal("MainMenuScene", Engine.SceneName);
    }

    [Fact]
    public void ReachingATierShowsStoresAndReportsItAndRaisesTheLevel()
    {
        Load("GameScene");
        // Calling ActionManager.Current.CollectProton 50 times reaches the first proton tier,
        // SessionProtons1, without any riding.
        for (int i = 0; i < 50; i++) ActionManager.Current.CollectProton();
        Run("wait 0.5");
        Assert.True(Logged("Showing Achievement: SessionProtons1"));
        Assert.True(Logged("Leaderboard achievement: SessionProtons1"));
        Assert.Equal(1, PlayerPrefs.GetInt("SessionProtons1", 0));
        Assert.True(GameContext.Current.GameGUI.achievementTextBackground.Visible);
        Assert.Equal("collect 50 protons\nin one game", GameContext.Current.GameText.txtAchievement.Text);
        Assert.Equal(1, GameData.Current.GetPlayerLevel());
        Assert.Equal(0.1f, GameData.Current.GetPlayerScoreModifier(), 5);
        // A new game has to pick up the raised level as a speed multiplier of 1.01.
        Load("GameScene");
        Assert.Equal(1.01f, Bike.speedMultiplier, 5);
    }

    [Fact]
    public void SummaryCountsUpTheScoreListsTheDetailsAndTheNewLevel()
    {
        Load("GameScene");
        for (int i = 0; i < 50; i++) ActionManager.Current.CollectProton();
        Run("wait 1");
        Ahead(ObstacleType.PermanentEW, 10);
        // Two waits of four seconds cover the crash, the end of the game and the summary count-up.
        Run("wait 4", "wait 4");
        Assert.Equal("EndGameScene", Engine.SceneName);
        EndGameText text = Find<EndGameText>();
        Assert.Equal(string.Format("SCORE: {0:000000}", GameContext.Current.TotalScore), text.txtSummaryScore.Text);
        Assert.Contains("50 protons collected:", text.txtSummaryLeft.Text);
        Assert.Contains("10% level multiplier:", text.txtSummaryLeft.Text);
        // The right column ends with 500 on the line for the 50 protons, then three zeros, then
        // the level multiplier's score.
        Assert.EndsWith("\n500\n0\n0\n0\n" + GameContext.Current.MultiplierScore, text.txtSummaryRight.Text);
        Assert.True(Find<EndGameGui>().summaryAchievements[0].Visible);
        Assert.Equal("level: 01", text.txtLevel.Text);
        // The summary's replay button starts a new game.
        Run("tap 476 692");
        Assert.Equal("GameScene", Engine.SceneName);
    }

    [Fact]
    public void BeatingTheHighScoreStoresAndReportsItAndTheThirdGoesThroughHighScoreScene()
    {
        // The key name is used exactly as the game stores it. Starting from 2 earlier
        // improvements, this beat is the third, which is what sends the summary's button to
        // HighScoreScene.
        PlayerPrefs.SetInt("HighScoreImprovments", 2);
        PlayerPrefs.SetInt("HighScore", 10);
        Load("GameScene");
        Run("wait 1");
        Ahead(ObstacleType.PermanentEW, 10);
        Run("wait 4");
        int score = PlayerPrefs.GetInt("HighScore", 0);
        Assert.True(score > 10);
        Assert.True(Logged("Leaderboard high score: " + score));
        Run("tap 132 692");
        Assert.Equal("HighScoreScene", Engine.SceneName);
        Run("tap 320 700");
        Assert.Equal("MainMenuScene", Engine.SceneName);
    }

    [Fact]
    public void StatisticsShowTheStoredTotals()
    {
        PlayerPrefs.SetInt("HighScore", 4321);
        PlayerPrefs.SetInt("GamesFinished", 3);
        PlayerPrefs.SetFloat("TotalGameDuration", 65);
        PlayerPrefs.SetFloat("TotalDistanceTravelled", 1500.7f);
        PlayerPrefs.SetInt("TotalProtonsCollected", 120);
        PlayerPrefs.SetInt("TotalCrashesSurvived", 2);
        PlayerPrefs.SetInt("SessionProtons1", 1);
        Load("StatisticsScene");
        // Traced values: 65 seconds shows as 01:05, 1500.7 shows as 1500 (cut, not rounded), 3
        // games show as 03, and SessionProtons1 gives level 01 and +10%.
        Assert.Equal("4321\n01\n+10%\n\n01:05\n03\n1500\n120\n0\n0\n0\n2", Find<StatisticsText>().Details2Text.Text);
    }

    [Fact]
    public void UpgradeScreenThanksAndShowsTheFullVersionLocked()
    {
        Load("UpgradeScene");
        UpgradeText text = Find<UpgradeText>();
        Assert.Equal("thank you", text.TitleText.Text);
        Assert.Equal("Is Full Version: False", text.UpgradedText.Text);
    }

    [Fact]
    public void ProgressComesBackAfterARestart()
    {
        string prefs = Path.GetTempFileName(), commands = Path.GetTempFileName();
        // The prefs file is deleted so that the first run starts from no saved file, since the
        // PlayerPrefs stub's Load returns early when the file is missing.
        File.Delete(prefs);
        File.WriteAllLines(commands, new[] { "tap 320 400", "hold LeftArrow 0.5", "wait 20" });
        // The first run taps at (320, 400) to leave the menu, holds LeftArrow, then rides for 20
        // seconds. A high score above 0 then shows that a game was finished and saved.
        Program.Main(new[] { "--seed", "1", "--prefs", prefs, commands });
        int highScore = PlayerPrefs.GetInt("HighScore", 0);
        Assert.True(highScore > 0);
        // Clearing the in-memory prefs and game data means the second run can only get its values
        // from the file.
        PlayerPrefs.DeleteAll();
        GameData.Destroy();
        // The second run opens statistics and quits. Its first line must be the high score from
        // the first run.
        File.WriteAllLines(commands, new[] { "tap 320 520", "wait 0.1", "quit" });
        Program.Main(new[] { "--prefs", prefs, commands });
        Assert.Equal(highScore, GameData.Current.HighScore);
        Assert.Equal(1, GameData.Current.GamesFinished);
        Assert.Equal(highScore.ToString(), Find<StatisticsText>().Details2Text.Text.Split('\n')[0]);
        File.Delete(prefs);
        File.Delete(commands);
    }
}
