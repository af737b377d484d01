/*
 * Runs xUnit facts against scenes loaded through the GameTest base. Each test either calls Load
 * first or sets stored prefs or static settings and then loads. It then drives the scene with Run
 * commands such as wait, tap, hold and press, or by setting fields on GameContext.Current,
 * GameData.Current and Bike directly. Assertions read PlayerPrefs, GUI visibility flags, the
 * engine's scene name, the Debug log and the AudioSource play list. The Streets and Wall helpers
 * collect or place scene objects so the world and wall tests can inspect what gets built frame by
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class ScoreAndDataTests : GameTest
{
    [Fact]
    public void ScoreIsDistanceProtonsAtomsPowerupsAndAcceleratorsPlusTheLevelMultiplier()
    {
        Load("GameScene");
        GameContext context = GameContext.Current;
        Bike.Distance = 100;
        context.ProtonsCollected = 3;
        context.AtomsCollected = 1;
        context.PowerupsCollected = 1;
        context.AcceleratorsUsed = 1;
        // The expected total comes only from the counters set above: distance 100, 3 protons, 1
        // atom, 1 powerup and 1 accelerator.
        Assert.Equal(830, context.GetScore());
        // Storing an atom total raises the score from 830 to 913, exactly a tenth more, with no
        // counter changed.
        PlayerPrefs.SetInt("TotalAtoms1", 1);
        Assert.Equal(913, context.GetScore());
    }

    [Fact]
    public void GameFinishedAddsToTheTotalsAndOnlyABeatenHighScoreCounts()
    {
        Load("GameScene");
        GameData data = GameData.Current;
        data.TotalProtonsCollected = 7;
        GameContext.Current.gameDuration = 10;
        Bike.Distance = 50;
        // Each call adds this ride's protons, duration and distance to the stored totals, so the
        // second call below doubles the duration to 20.
        data.SetGameFinished();
        Assert.Equal(7, PlayerPrefs.GetInt("TotalProtonsCollected", 0));
        Assert.Equal(10f, PlayerPrefs.GetFloat("TotalGameDuration", 0));
        Assert.Equal(50f, PlayerPrefs.GetFloat("TotalDistanceTravelled", 0));
        // A distance of 50 gives 200 here and 70 gives 280 later, so both cases score four points
        // per unit of distance.
        Assert.Equal(200, PlayerPrefs.GetInt("HighScore", 0));
        data.SetGameFinished();
        Assert.Equal(2, PlayerPrefs.GetInt("GamesFinished", 0));
        Assert.Equal(20f, PlayerPrefs.GetFloat("TotalGameDuration", 0));
        // The second finish scores the same 200 as the first, and an equal score does not count as
        // an improvement, so the count stays at 1.
        Assert.Equal(1, data.HighScoreImprovments);
        Bike.Distance = 60;
        data.SetGameFinished();
        // At distance 60 the score of 240 beats 200, yet the flag stays false; it turns true only
        // at distance 70 below.
        Assert.False(data.HasJustImprovedHighScore);
        Bike.Distance = 70;
        data.SetGameFinished();
        Assert.Equal(280, data.HighScore);
        Assert.True(data.HasJustImprovedHighScore);
        Assert.True(data.IsAchievementActive(AchievementType.HighScoreImproved1));
        Assert.Equal("02:05", GameData.FormatTime(125));
        // The half-second cases round to the even second: 60.5 shows 00 seconds and 61.5 shows 02.
        Assert.Equal("01:00", GameData.FormatTime(60.5f));
        Assert.Equal("01:02", GameData.FormatTime(61.5f));
    }
}

public class AchievementTests : GameTest
{
    [Fact]
    public void ATierUnlocksAtItsValueOnceAndAStoredOneIsNotShownAgain()
    {
        Load("GameScene");
        // One below the first tier, so the evaluation that follows must not unlock it.
        GameContext.Current.ProtonsCollected = 49;
        ActionManager.Current.EvaluateAchievmentsRealtime();
        Assert.False(GameData.Current.IsAchievementActive(AchievementType.SessionProtons1));
        GameContext.Current.ProtonsCollected = 50;
        ActionManager.Current.EvaluateAchievmentsRealtime();
        // Evaluating twice, and again after the manager is destroyed and recreated, checks that
        // the stored achievement is neither announced nor collected a second time.
        ActionManager.Current.EvaluateAchievmentsRealtime();
        ActionManager.DestroyActionManager();
        ActionManager.Current.EvaluateAchievmentsRealtime();
        Assert.True(GameData.Current.IsAchievementActive(AchievementType.SessionProtons1));
        // Counts exact log lines, so a repeated announcement of the same tier would fail the test.
        Assert.Equal(1, Debug.Lines.Count(line => line == "Showing Achievement: SessionProtons1"));
        Assert.Single(GameContext.Current.collectedAchievements);
    }

    [Fact]
    public void DistanceTiersNeedNoPowerupAndLifetimeTiersCountStoredTotals()
    {
        // The lifetime total is stored before loading so that the scene starts with it and one
        // proton collected in the ride is enough for the lifetime tier.
        PlayerPrefs.SetInt("TotalProtonsCollected", 999);
        Load("GameScene");
        Bike.Distance = 600;
        GameContext.Current.PowerupsCollected = 1;
        ActionManager.Current.CollectProton();
        ActionManager.Current.EvaluateAchievmentsRealtime();
        // Distance 600 would qualify, but one collected powerup blocks the no-powerup tier.
        Assert.False(GameData.Current.IsAchievementActive(AchievementType.SessionNoPoweupPoints1));
        Assert.True(GameData.Current.IsAchievementActive(AchievementType.TotalProtons1));
        GameContext.Current.PowerupsCollected = 0;
        ActionManager.Current.EvaluateAchievmentsRealtime();
        Assert.True(GameData.Current.IsAchievementActive(AchievementType.SessionNoPoweupPoints1));
        // With the powerup count back at zero only the first tier unlocks at distance 600, not the
        // second.
        Assert.False(GameData.Current.IsAchievementActive(AchievementType.SessionNoPoweupPoints2));
    }
}

public class GuiTests : GameTest
{
    [Fact]
    public void WithNothingStoredTheGameIsFreeWithItsBannerAndTopBand()
    {
        Load("GameScene");
        GameGui gui = GameContext.Current.GameGUI;
        // Nothing is stored in PlayerPrefs at this point, so these assertions show the defaults of
        // a fresh install.
        Assert.False(GameSettings.IsFullVersion);
        Assert.True(gui.banner.Visible);
        Assert.Equal(96 + 64, gui.clock.mLocation.y);
        Assert.Equal(85, Camera.mainCamera.fov);
    }

    [Fact]
    public void AMessageThatComesWhileAnotherShowsIsDroppedAndAmmoCellsFollowTheCharges()
    {
        Load("GameScene");
        GameGui gui = GameContext.Current.GameGUI;
        gui.ShowGuiMessage(GuiMessage.PowerupJet);
        // Arrives while the jet message is still showing, so it is dropped rather than queued.
        gui.ShowGuiMessage(GuiMessage.PowerupCannon);
        Assert.True(gui.messageJet.Visible);
        Assert.False(gui.messageCannon.Visible);
        // After a little over four seconds the first message has hidden itself and a new one can
        // show.
        Run("wait 4.1");
        Assert.False(gui.messageJet.Visible);
        gui.ShowGuiMessage(GuiMessage.PowerupCannon);
        Assert.True(gui.messageCannon.Visible);
        gui.SetAmmoCells(2);
        // Two charges make the first two of the five cells visible, counted from index 0.
        Assert.Equal(new[] { true, true, false, false, false }, gui.ammoCells.Select(cell => cell.Visible));
        gui.SetAmmoCells(0);
        Assert.DoesNotContain(gui.ammoCells, cell => cell.Visible);
    }

    [Fact]
    public void RetryAndQuitGoThroughHighScoreSceneAfterAThirdImprovementAndContinueFollowsTheChoice()
    {
        // Set before the end scene loads so that the scene reads it on start.
        GameData.Current.HasJustImprovedHighScore = true;
        Load("EndGameScene");
        Run("tap 476 692");
        Assert.Equal("HighScoreScene", Engine.SceneName);
        Run("tap 320 700");
        Assert.Equal("GameScene", Engine.SceneName);
        // The second visit goes straight to the main menu, so the first pass through the
        // high-score scene leaves no detour behind.
        Load("EndGameScene");
        Run("tap 132 692");
        Assert.Equal("MainMenuScene", Engine.SceneName);
    }

    [Fact]
    public void ThePauseMenuShowsTheNextMissionsAndTheLevelAfterATierUnlocks()
    {
        Load("GameScene");
        // Fifty protons reach the first proton tier, so the pause menu shows the next proton goal
        // of 150.
        for (int i = 0; i < 50; i++) ActionManager.Current.CollectProton();
        Run("wait 0.5", "tap 560 144");
        GameText text = GameContext.Current.GameText;
        // Entries 0 and 2 show the next goals for protons and atoms, with a line break in each
        // text.
        Assert.Equal("collect 150 protons\nin one game", text.txtPausedAchievementsText[0].Text);
        Assert.Equal("collect 5 atoms\nin one game", text.txtPausedAchievementsText[2].Text);
        Assert.Equal("level: 01", text.txtPausedLevel.Text);
    }

    [Fact]
    public void RetryFromThePauseMenuStartsARideFromZeroAlsoAfterACrash()
    {
        Load("GameScene");
        ActionManager.Current.CollectProton();
        // Pause, retry, then wait one second; the duration near 1 shows it was reset at the retry
        // and counted again from there.
        Run("wait 1", "tap 560 144", "tap 320 850", "wait 1");
        Assert.Equal(0, GameContext.Current.ProtonsCollected);
        Assert.InRange(GameContext.Current.gameDuration, 0.9f, 1.1f);
        // Places a permanent electric wall 10 ahead so the bike crashes before the second retry.
        Ahead(ObstacleType.PermanentEW, 10);
        Run("wait 1", "tap 560 144", "tap 320 850", "wait 1");
        Assert.Equal(GameStage.Playing, GameContext.Current.GameStage);
        // The new ride starts from zero and covers 10 to 40 in the second after the retry, which
        // shows the crash state did not carry over.
        Assert.InRange(Bike.Distance, 10, 40);
        Assert.InRange(GameContext.Current.gameDuration, 0.9f, 1.1f);
    }

    [Fact]
    public void ABetaBuildAfterItsDateStaysOnTheSplash()
    {
        // A static flag outlives the test, so the finally block below puts it back for later
        // tests.
        GameSettings.IS_BETA_VERSION = true;
        try
        {
            Load("SplashScene");
            Run("wait 4");
            Assert.Equal("SplashScene", Engine.SceneName);
            // The splash stays up after four seconds and logs the expiry message instead of moving
            // on.
            Assert.True(Logged("BETA VERSION HAS EXPIRED"));
        }
        finally
        {
            GameSettings.IS_BETA_VERSION = false;
        }
    }

    [Fact]
    public void NoSoundEffectPlaysWhileSoundEffectsAreOff()
    {
        // Also static, so it is restored in finally like the beta flag.
        GameSettings.SfxOn = false;
        try
        {
            Load("MainMenuScene");
            Run("tap 320 520");
            Assert.Equal("StatisticsScene", Engine.SceneName);
            // The tap that opens the statistics scene would otherwise play a sound, so an empty
            // play list shows the switch is honoured.
            Assert.Empty(AudioSource.Played);
        }
        finally
        {
            GameSettings.SfxOn = true;
        }
    }
}

public class BikeTests : GameTest
{
    [Fact]
    public void ACrashIsAbsorbedByTheMagnetThenTheCannonIgnoredUnderTheJetAndKillsOtherwise()
    {
        Load("GameScene");
        // The seeded roll picks the powerup: 1 gives the magnet and 0 the cannon, as the
        // assertions below show.
        SeedRoll(1);
        Bike.Powerup();
        SeedRoll(0);
        Bike.Powerup();
        // The first crash uses up the magnet and leaves the cannon, and the second uses up the
        // cannon; both count as survived.
        Bike.KillMe("wall");
        Assert.False(GameContext.Current.PowerupMagnet);
        Assert.True(GameContext.Current.PowerupCannon);
        Bike.KillMe("wall");
        Assert.False(GameContext.Current.PowerupCannon);
        Assert.Equal(2, GameContext.Current.CrashesSurvived);
        // Roll 2 gives the jet, under which a crash logs no kill.
        SeedRoll(2);
        Bike.Powerup();
        Bike.KillMe("wall");
        Assert.False(Logged("Killed by"));
        GameContext.Current.PowerupJet = false;
        Bike.KillMe("wall");
        Assert.True(Logged("Killed by: wall"));
        // With no powerup left, the crash logs its cause and moves the game to its ending stage.
        Assert.Equal(GameStage.Ending, GameContext.Current.GameStage);
    }

    [Fact]
    public void AStreetWallBlocksSteeringAtItsSideAndKillsAtItsFrontEnd()
    {
        Load("GameScene");
        Run("wait 1");
        // A long street wall placed 6 back overlaps the bike's side, so steering left meets it.
        Ahead(ObstacleType.Long10SW, -6);
        Run("hold LeftArrow 0.1", "wait 0.3");
        // The bike stops at the edge plus 0.5 plus 0.75, compared to three decimal places, instead
        // of passing through or dying.
        Assert.Equal(GameSettings.EDGES[2] + 0.5f + 0.75f, Bike.body.position.x, 3);
        Assert.False(Logged("Killed by"));
        // The short wall is shifted onto the bike's lane 20 ahead, so the bike rides into its
        // front end.
        Ahead(ObstacleType.Long3SW, 20).position -= new Vector3(GameSettings.EDGES[2], 0, 0);
        Run("wait 1");
        Assert.True(Logged("Killed by: StreetWallCollider"));
    }

    [Fact]
    public void TheCannonFiresThreeShotsHalfASecondApartAndFadesAndTheMagnetEndsAfter15Seconds()
    {
        Load("GameScene");
        Run("wait 1");
        SeedRoll(0);
        Bike.Powerup();
        ElectricWall wall = Ahead(ObstacleType.PermanentEW, 40).GetComponent<ElectricWall>();
        Func<int> shots = () => AudioSource.Played.Count(clip => clip.name == "PowerUpCannon");
        // Two presses in the same step fire only one shot, and the ammo cells drop to two.
        Run("press Space", "press Space");
        Assert.Equal(1, shots());
        Assert.True(GameContext.Current.GameGUI.ammoCells[1].Visible && !GameContext.Current.GameGUI.ammoCells[2].Visible);
        // Shots half a second apart are both accepted, so after three the cannon is spent.
        Run("wait 0.5", "press Space", "wait 0.5", "press Space");
        Assert.Equal(3, shots());
        Assert.False(GameContext.Current.PowerupCannon);
        // The wall 40 ahead was hit by a shot and switched off, so riding on for a second causes
        // no crash.
        Assert.False(wall.IsActive);
        Run("wait 1");
        Assert.False(Logged("Killed by"));
        // The cannon model is hidden once the cannon is used up.
        Assert.False(Bike.cannonRenderers[0].enabled);

        // The ghost bike rides on without dying, so the magnet check that follows is not cut short
        // by a crash.
        Ghost();
        SeedRoll(1);
        Bike.Powerup();
        Transform proton = GameContext.Current.CollectibleCache.GetFirstItem();
        // A proton 5 to the side and 10 ahead is pulled past 4.5 within 0.1 seconds.
        proton.position = Bike.body.position + new Vector3(5, 0, 10);
        Run("wait 0.1");
        Assert.True(proton.position.x < 4.5f);
        // At about 14.9 seconds the magnet is still on, and by about 15.1 it is off.
        Run("wait 14.8");
        Assert.True(GameContext.Current.PowerupMagnet);
        Run("wait 0.2");
        Assert.False(GameContext.Current.PowerupMagnet);
    }
}

public class WorldTests : GameTest
{
    /// <summary>Rides a ghost bike forward fast and keeps the streets in the order they were built.</summary>
    List<StreetControl> Streets(int count)
    {
        Ghost();
        List<StreetControl> streets = new List<StreetControl>();
        // Rides until the count is met; each pass adds streets not yet seen, so the list keeps
        // them in the order they were first found.
        while (true)
        {
            foreach (StreetControl street in UnityEngine.Object.FindSceneObjectsOfType(typeof(StreetControl)))
                if (!streets.Contains(street)) streets.Add(street);
            if (streets.Count >= count) return streets;
            // Moving the bike 10 forward per frame makes the world build further streets ahead.
            Bike.body.position += new Vector3(0, 0, 10);
            Player.Frames(1);
        }
    }

    static StreetTemplate[] Templates(IEnumerable<StreetControl> streets)
    {
        return streets.Select(street => street.Information.Template).ToArray();
    }

    [Fact]
    public void TwoEmptyStreetsThenObstacleStreetsThenAnAcceleratorStreetWithLevel1Only()
    {
        Load("GameScene");
        StreetTemplate[] templates = Templates(Streets(9));
        // Street 0 uses the none template, 1 and 2 have no items, 3 to 6 come from level 1, 7 is
        // an accelerator and 8 is empty again.
        Assert.Same(StreetTemplateArray.templateNone, templates[0]);
        Assert.All(templates.Skip(1).Take(2), t => Assert.Empty(t.items));
        Assert.All(templates.Skip(3).Take(4), t => Assert.Contains(t, StreetTemplateArray.templatesLevel1));
        Assert.Contains(templates[7], StreetTemplateArray.accelerators);
        Assert.Empty(templates[8].items);
    }

    [Fact]
    public void AfterPlayTimeTheObstacleRunLengthensTheGapShrinksAndHarderLevelsCome()
    {
        Load("GameScene");
        // With 160 seconds of play set before riding, the later blocks differ from those in the
        // first test.
        GameContext.Current.gameDuration = 160;
        StreetTemplate[] templates = Templates(Streets(19));
        Assert.Contains(templates[7], StreetTemplateArray.accelerators);
        Assert.Empty(templates[8].items);
        // After 160 seconds the obstacle block between accelerators at 7 and 17 is eight streets
        // long rather than four.
        Assert.All(templates.Skip(9).Take(8), t => Assert.DoesNotContain(t, StreetTemplateArray.accelerators));
        Assert.All(templates.Skip(9).Take(8), t => Assert.NotEmpty(t.items));
        Assert.Contains(templates[17], StreetTemplateArray.accelerators);
        Assert.Empty(templates[18].items);
        Assert.Contains(templates, t => StreetTemplateArray.templatesLevel2.Contains(t) || StreetTemplateArray.templatesLevel3.Contains(t));
    }

    [Fact]
    public void APowerupBoxComesOnAnEmptyStreetOnlyWhenFiveSecondsHavePassed()
    {
        Load("GameScene");
        List<StreetControl> streets = Streets(3);
        // Set after three streets exist, so only streets built from here on can get a box.
        GameContext.Current.timeSincePowerup = 5;
        streets = Streets(10);
        int[] boxes = streets.Select(street => street.GetComponentsInChildren<PowerupBox>().Length).ToArray();
        // One box appears, on street 8, the empty street after the accelerator, and no earlier
        // street gets one.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 0 }, boxes);
    }

    [Fact]
    public void FallingBelowTheStreetReloadsTheGame()
    {
        Load("GameScene");
        BikeControl bike = Bike;
        // Eleven below the street is far enough that one frame is enough to destroy the bike and
        // reload the scene.
        bike.body.position = new Vector3(0, -11, 0);
        Player.Frames(1);
        // Unity's overloaded comparison reports a destroyed object as null, which is what this
        // check relies on.
        Assert.True(bike == null);
        Assert.Equal("GameScene", Engine.SceneName);
    }

    [Fact]
    public void ARandomAtomStaysOneTimeInFive()
    {
        Load("GameScene");
        Ghost();
        // Takes 200 random atoms from the cache; after one frame a fifth of them are expected to
        // remain.
        Transform[] atoms = Enumerable.Range(0, 200).Select(i => GameContext.Current.ObstaclesCache.GetObject((int)ObstacleType.CollectibleLargeRandom)).ToArray();
        Transform plain = GameContext.Current.ObstaclesCache.GetObject((int)ObstacleType.CollectibleLarge);
        Player.Frames(1);
        // The 25 to 55 window leaves room around the expected 40 for the random spread.
        Assert.InRange(atoms.Count(atom => atom != null), 25, 55);
        Assert.True(plain != null);
    }
}

public class ElectricWallTests : GameTest
{
    static ElectricWall Wall(ObstacleType type, float x)
    {
        Transform wall = GameContext.Current.ObstaclesCache.GetObject((int)type);
        // Placing at z 50 and a given x keeps each wall apart from the others and from the bike.
        wall.position = new Vector3(x, 0, 50);
        return wall.GetComponent<ElectricWall>();
    }

    [Fact]
    public void ABlinkingWallIsOnForASecondAndOffForOneAndAHalfToThreeSecondsBlinkingItsOrbsFirst()
    {
        Load("GameScene");
        Ghost();
        ElectricWall blinking = Wall(ObstacleType.AlternatingEW, 100);
        ElectricWall always = Wall(ObstacleType.PermanentEW, 200);
        // Counts consecutive frames in one state; the first entry starts at 0 and belongs to the
        // state in the first frame.
        List<int> runs = new List<int> { 0 };
        int orbChanges = 0;
        bool on = blinking.IsActive, orb = blinking.orbs[0].orbOn.enabled;
        // 750 frames; the ranges below treat 50 frames as one second, so this covers 15 seconds.
        for (int i = 0; i < 50 * 15; i++)
        {
            Player.Frames(1);
            Assert.True(always.IsActive);
            if (blinking.IsActive == on) runs[runs.Count - 1]++;
            else runs.Add(1);
            on = blinking.IsActive;
            // Counts orb toggles only while the wall is off, which is when the orbs blink.
            if (!on && blinking.orbs[0].orbOn.enabled != orb) orbChanges++;
            orb = blinking.orbs[0].orbOn.enabled;
        }
        Assert.True(runs.Count > 5);
        // The first and last runs are partial and are skipped; odd runs are checked as off, so the
        // wall is taken to be on in the first frame.
        for (int i = 1; i < runs.Count - 1; i++)
            if (i % 2 == 1) Assert.InRange(runs[i], 74, 151);
            else Assert.InRange(runs[i], 49, 51);
        // At least five orb toggles are expected for each complete off run.
        Assert.True(orbChanges >= 5 * (runs.Count / 2 - 1));
    }

    [Fact]
    public void AProjectileOrTheJetSwitchesAWallOffForGood()
    {
        Load("GameScene");
        Ghost();
        ElectricWall shot = Wall(ObstacleType.PermanentEW, 100);
        ElectricWall jetted = Wall(ObstacleType.PermanentEW, 200);
        Transform projectile = (Transform)UnityEngine.Object.Instantiate(Bike.projectilePrefab);
        // Starts the projectile 10 behind the wall so that within 10 frames it hits and is
        // destroyed.
        projectile.position = shot.transform.position - new Vector3(0, 0, 10);
        Player.Frames(10);
        Assert.False(shot.IsActive);
        Assert.True(projectile == null);
        GameContext.Current.PowerupJet = true;
        // One frame with the jet on is enough to switch the second wall off.
        Player.Frames(1);
        GameContext.Current.PowerupJet = false;
        // Three seconds later both walls are still off, so neither switch-off wears off.
        Run("wait 3");
        Assert.False(shot.IsActive);
        Assert.False(jetted.IsActive);
    }
}
