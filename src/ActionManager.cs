/*
 * Tracks gameplay events and unlocks achievements when counts reach their thresholds. Event
 * methods such as CollectProton or UseAccelerator add one to a per-game counter on
 * GameContext.Current and one to a lifetime total on the GameData object captured at construction.
 * EvaluateAchievmentsRealtime then runs the private evaluators. Each compares one counter with the
 * Value of an Achievement fetched when the instance was built, and the first time it is reached
 * records the achievement in data and asks the game GUI to show it. Per-tier latches stop repeat
 * checks for the life of the instance, so only a new instance after DestroyActionManager re-arms
 * them.
 */
using UnityEngine;

public class ActionManager
{
    /// <summary>
    /// Holds the lazily created shared instance; null until Current is first read, and null again
    /// after DestroyActionManager.
    /// </summary>
    private static ActionManager _current;

    /// <summary>
    /// One latch per session tier. It is false until that tier's counter first meets its threshold,
    /// then true for the rest of this instance's life, whether or not the achievement was newly
    /// granted. A new instance starts with every latch false.
    /// </summary>
    private bool didEvaluateSessionProtons1;
    private bool didEvaluateSessionProtons2;
    private bool didEvaluateSessionProtons3;
    private bool didEvaluateSessionAtoms1;
    private bool didEvaluateSessionAtoms2;
    private bool didEvaluateSessionAtoms3;
    private bool didEvaluateSessionAccelerators1;
    private bool didEvaluateSessionAccelerators2;
    private bool didEvaluateSessionAccelerators3;
    private bool didEvaluateSessionSurvive1;
    private bool didEvaluateSessionSurvive2;
    private bool didEvaluateSessionSurvive3;
    private bool didEvaluateSessionNoPoweupPoints1;
    private bool didEvaluateSessionNoPoweupPoints2;
    private bool didEvaluateSessionNoPoweupPoints3;

    /// <summary>
    /// Latches for the lifetime-total tiers, working like the session latches but checked against
    /// totals in data. There are no NoPoweupPoints latches here because no total tier of that kind
    /// is evaluated.
    /// </summary>
    private bool didEvaluateTotalProtons1;
    private bool didEvaluateTotalProtons2;
    private bool didEvaluateTotalProtons3;
    private bool didEvaluateTotalAtoms1;
    private bool didEvaluateTotalAtoms2;
    private bool didEvaluateTotalAtoms3;
    private bool didEvaluateTotalAccelerators1;
    private bool didEvaluateTotalAccelerators2;
    private bool didEvaluateTotalAccelerators3;
    private bool didEvaluateTotalSurvive1;
    private bool didEvaluateTotalSurvive2;
    private bool didEvaluateTotalSurvive3;

    /// <summary>
    /// Assigned once when the instance is constructed; if GameData.Current later returns a
    /// different object, this field still refers to the earlier one until the singleton is
    /// destroyed and rebuilt.
    /// </summary>
    GameData data = GameData.Current;

    /// <summary>
    /// Achievement definitions are looked up once at construction, so each session evaluator
    /// compares against the Value held in one of these fields.
    /// </summary>
    Achievement achSessionProtons1 = AchievementManager.GetAchievement(AchievementType.SessionProtons1);
    Achievement achSessionProtons2 = AchievementManager.GetAchievement(AchievementType.SessionProtons2);
    Achievement achSessionProtons3 = AchievementManager.GetAchievement(AchievementType.SessionProtons3);
    Achievement achSessionAtoms1 = AchievementManager.GetAchievement(AchievementType.SessionAtoms1);
    Achievement achSessionAtoms2 = AchievementManager.GetAchievement(AchievementType.SessionAtoms2);
    Achievement achSessionAtoms3 = AchievementManager.GetAchievement(AchievementType.SessionAtoms3);
    Achievement achSessionAccelerator1 = AchievementManager.GetAchievement(AchievementType.SessionAccelerator1);
    Achievement achSessionAccelerator2 = AchievementManager.GetAchievement(AchievementType.SessionAccelerator2);
    Achievement achSessionAccelerator3 = AchievementManager.GetAchievement(AchievementType.SessionAccelerator3);
    Achievement achSessionSurvive1 = AchievementManager.GetAchievement(AchievementType.SessionSurvive1);
    Achievement achSessionSurvive2 = AchievementManager.GetAchievement(AchievementType.SessionSurvive2);
    Achievement achSessionSurvive3 = AchievementManager.GetAchievement(AchievementType.SessionSurvive3);
    Achievement achSessionNoPoweupPoints1 = AchievementManager.GetAchievement(AchievementType.SessionNoPoweupPoints1);
    Achievement achSessionNoPoweupPoints2 = AchievementManager.GetAchievement(AchievementType.SessionNoPoweupPoints2);
    Achievement achSessionNoPoweupPoints3 = AchievementManager.GetAchievement(AchievementType.SessionNoPoweupPoints3);

    /// <summary>
    /// Lifetime tiers fetched the same way; each is compared with a stored total in data rather
    /// than a per-game count.
    /// </summary>
    Achievement achTotalProtons1 = AchievementManager.GetAchievement(AchievementType.TotalProtons1);
    Achievement achTotalProtons2 = AchievementManager.GetAchievement(AchievementType.TotalProtons2);
    Achievement achTotalProtons3 = AchievementManager.GetAchievement(AchievementType.TotalProtons3);
    Achievement achTotalAtoms1 = AchievementManager.GetAchievement(AchievementType.TotalAtoms1);
    Achievement achTotalAtoms2 = AchievementManager.GetAchievement(AchievementType.TotalAtoms2);
    Achievement achTotalAtoms3 = AchievementManager.GetAchievement(AchievementType.TotalAtoms3);
    Achievement achTotalAccelerator1 = AchievementManager.GetAchievement(AchievementType.TotalAccelerator1);
    Achievement achTotalAccelerator2 = AchievementManager.GetAchievement(AchievementType.TotalAccelerator2);
    Achievement achTotalAccelerator3 = AchievementManager.GetAchievement(AchievementType.TotalAccelerator3);
    Achievement achTotalSurvive1 = AchievementManager.GetAchievement(AchievementType.TotalSurvive1);
    Achievement achTotalSurvive2 = AchievementManager.GetAchievement(AchievementType.TotalSurvive2);
    Achievement achTotalSurvive3 = AchievementManager.GetAchievement(AchievementType.TotalSurvive3);

    /// <summary>
    /// Public, so code can build a separate instance with its own latches; Current hands back only
    /// the shared one.
    /// </summary>
    public ActionManager() {}

    /// <summary>
    /// Singleton Object
    /// </summary>
    public static ActionManager Current
    {
        get
        {
            // First read at start-up or after DestroyActionManager builds a fresh instance, which
            // re-reads GameData.Current and every achievement definition.
            if (_current == null)
            {
                _current = new ActionManager();
            }

            return _current;
        }
    }

    /// <summary>
    /// Destroys the action manager.
    /// </summary>
    public static void DestroyActionManager()
    {
        // Dropping the reference is the only way shown to clear the evaluation latches; the next
        // Current read starts over with every tier unchecked. The counters on GameContext and data
        // are left as they are.
        _current = null;
    }

    /// <summary>
    /// Adds proton and updates session and total proton count
    /// </summary>
    public void CollectProton()
    {
        // Nothing is evaluated here, so a new count only unlocks an achievement when
        // EvaluateAchievmentsRealtime is next called.
        GameContext.Current.ProtonsCollected += 1;
        data.TotalProtonsCollected += 1;
    }

    /// <summary>
    /// Adds atom and updates session and total atom count
    /// </summary>
    public void CollectAtom()
    {
        // Same pairing as protons: one to the session atom count, one to the lifetime total.
        GameContext.Current.AtomsCollected += 1;
        data.TotalAtomsCollected += 1;
    }

    /// <summary>
    /// Adds one accelerator use to both the session and the lifetime count, then logs both values
    /// to the Unity console.
    /// </summary>
    public void UseAccelerator()
    {
        GameContext.Current.AcceleratorsUsed += 1;
        data.TotalAcceleratorsUsed += 1;
        // Example: the third use this game after 40 uses in earlier games logs "Accelerators: 3 |
        // Total Accelerators: 43".
        Debug.Log(string.Format("Accelerators: {0} | Total Accelerators: {1}", GameContext.Current.AcceleratorsUsed, data.TotalAcceleratorsUsed));
    }

    /// <summary>
    /// Executes a powerup and updates powerup count
    /// </summary>
    public void CollectPowerup()
    {
        // The bike applies the powerup before either counter changes.
        GameContext.Current.Bike.Powerup();

        // This count only goes up during a game. Once it is above 0, the SessionNoPoweupPoints
        // tiers cannot unlock until a new game starts it at 0 again.
        GameContext.Current.PowerupsCollected += 1;
        // The lifetime powerup total is stored but not compared with any threshold in this class.
        data.TotalPowerUpsCollected += 1;
    }

    /// <summary>
    /// Increases the count of crashes survived
    /// </summary>
    public void SurviceCrash()
    {
        // Both crash counters feed the Survive tiers: the session count for the SessionSurvive
        // tiers and the stored total for the TotalSurvive tiers.
        GameContext.Current.CrashesSurvived += 1;
        data.TotalCrashesSurvived += 1;
    }

    /// <summary>
    /// Finish Game
    /// </summary>
    public void FinishGame()
    {
        // Sets the stage to Ending, then calls UpdateGameData and finally data.SetGameFinished, in
        // that order. Nothing here evaluates achievements or destroys the singleton, so the
        // latches survive into the next game unless the caller resets them.
        GameContext.Current.GameStage = GameStage.Ending;
        GameContext.Current.UpdateGameData();
        data.SetGameFinished();
    }

    public void Crash(ObstacleType obstacleType)
    {
    }

    /// <summary>
    /// Runs all 27 evaluators, 15 session tiers then 12 total tiers, without changing any counter.
    /// When several tiers are reached in one pass, ShowAchievement is called in this order, for
    /// example SessionProtons1, then SessionProtons2, then later TotalProtons1.
    /// </summary>
    public void EvaluateAchievmentsRealtime()
    {
        EvaluateAchievmentSessionProtons1();
        EvaluateAchievmentSessionProtons2();
        EvaluateAchievmentSessionProtons3();
        EvaluateAchievmentSessionAtoms1();
        EvaluateAchievmentSessionAtoms2();
        EvaluateAchievmentSessionAtoms3();
        EvaluateAchievmentSessionAccelerators1();
        EvaluateAchievmentSessionAccelerators2();
        EvaluateAchievmentSessionAccelerators3();
        EvaluateAchievmentSessionSurvive1();
        EvaluateAchievmentSessionSurvive2();
        EvaluateAchievmentSessionSurvive3();
        EvaluateAchievmentSessionNoPoweupPoints1();
        EvaluateAchievmentSessionNoPoweupPoints2();
        EvaluateAchievmentSessionNoPoweupPoints3();

        EvaluateAchievmentTotalProtons1();
        EvaluateAchievmentTotalProtons2();
        EvaluateAchievmentTotalProtons3();
        EvaluateAchievmentTotalAtoms1();
        EvaluateAchievmentTotalAtoms2();
        EvaluateAchievmentTotalAtoms3();
        EvaluateAchievmentTotalAccelerators1();
        EvaluateAchievmentTotalAccelerators2();
        EvaluateAchievmentTotalAccelerators3();
        EvaluateAchievmentTotalSurvive1();
        EvaluateAchievmentTotalSurvive2();
        EvaluateAchievmentTotalSurvive3();
    }

    #region Achievment evaluation
    #region Session
    /// <summary>
    /// Latch first: once set, later calls return at once. The latch is set as soon as the threshold
    /// is met, even when the achievement is already active from an earlier game, so
    /// IsAchievementActive is queried only once per tier per instance after the threshold is
    /// reached.
    /// </summary>
    private void EvaluateAchievmentSessionProtons1()
    {
        if (!didEvaluateSessionProtons1)
        {
            // Example: with Value 50, 49 protons this game leaves the latch false and the check
            // repeats next call; the 50th proton passes the >= test.
            if (GameContext.Current.ProtonsCollected >= achSessionProtons1.Value)
            {
                didEvaluateSessionProtons1 = true;

                // An already-active achievement sets the latch but skips SetAchievement and
                // ShowAchievement, so no popup repeats for it.
                if (!data.IsAchievementActive(AchievementType.SessionProtons1))
                {
                    // Recording in data comes before the GUI call, and both happen only in the
                    // call that sets the latch.
                    data.SetAchievement(AchievementType.SessionProtons1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionProtons1);
                }
            }
        }
    }

    /// <summary>
    /// Second proton tier: same per-game counter, its own threshold and latch. Tiers are checked
    /// independently, so this one does not wait for tier 1 to unlock.
    /// </summary>
    private void EvaluateAchievmentSessionProtons2()
    {
        if (!didEvaluateSessionProtons2)
        {
            // Example: if the count went from 40 to 120 between passes with Values 50 and 100 for
            // tiers 1 and 2, both unlock in the same pass, tier 1 first.
            if (GameContext.Current.ProtonsCollected >= achSessionProtons2.Value)
            {
                didEvaluateSessionProtons2 = true;

                if (!data.IsAchievementActive(AchievementType.SessionProtons2))
                {
                    data.SetAchievement(AchievementType.SessionProtons2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionProtons2);
                }
            }
        }
    }

    /// <summary>
    /// Third proton tier; like the others it keeps being checked every pass until its threshold is
    /// met.
    /// </summary>
    private void EvaluateAchievmentSessionProtons3()
    {
        if (!didEvaluateSessionProtons3)
        {
            if (GameContext.Current.ProtonsCollected >= achSessionProtons3.Value)
            {
                didEvaluateSessionProtons3 = true;

                if (!data.IsAchievementActive(AchievementType.SessionProtons3))
                {
                    data.SetAchievement(AchievementType.SessionProtons3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionProtons3);
                }
            }
        }
    }

    /// <summary>
    /// Atom tiers mirror the proton tiers but read AtomsCollected, the counter CollectAtom raises.
    /// </summary>
    private void EvaluateAchievmentSessionAtoms1()
    {
        if (!didEvaluateSessionAtoms1)
        {
            if (GameContext.Current.AtomsCollected >= achSessionAtoms1.Value)
            {
                didEvaluateSessionAtoms1 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAtoms1))
                {
                    data.SetAchievement(AchievementType.SessionAtoms1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAtoms1);
                }
            }
        }
    }

    /// <summary>
    /// Second atom tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionAtoms2()
    {
        if (!didEvaluateSessionAtoms2)
        {
            if (GameContext.Current.AtomsCollected >= achSessionAtoms2.Value)
            {
                didEvaluateSessionAtoms2 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAtoms2))
                {
                    data.SetAchievement(AchievementType.SessionAtoms2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAtoms2);
                }
            }
        }
    }

    /// <summary>
    /// Third atom tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionAtoms3()
    {
        if (!didEvaluateSessionAtoms3)
        {
            if (GameContext.Current.AtomsCollected >= achSessionAtoms3.Value)
            {
                didEvaluateSessionAtoms3 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAtoms3))
                {
                    data.SetAchievement(AchievementType.SessionAtoms3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAtoms3);
                }
            }
        }
    }

    /// <summary>
    /// Pairs the didEvaluateSessionAccelerators1 latch with the SessionAccelerator1 achievement
    /// type; the counter is AcceleratorsUsed, which UseAccelerator raises.
    /// </summary>
    private void EvaluateAchievmentSessionAccelerators1()
    {
        if (!didEvaluateSessionAccelerators1)
        {
            if (GameContext.Current.AcceleratorsUsed >= achSessionAccelerator1.Value)
            {
                didEvaluateSessionAccelerators1 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAccelerator1))
                {
                    data.SetAchievement(AchievementType.SessionAccelerator1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAccelerator1);
                }
            }
        }
    }

    /// <summary>
    /// Second accelerator tier, same counter, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionAccelerators2()
    {
        if (!didEvaluateSessionAccelerators2)
        {
            if (GameContext.Current.AcceleratorsUsed >= achSessionAccelerator2.Value)
            {
                didEvaluateSessionAccelerators2 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAccelerator2))
                {
                    data.SetAchievement(AchievementType.SessionAccelerator2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAccelerator2);
                }
            }
        }
    }

    /// <summary>
    /// Third accelerator tier, same counter, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionAccelerators3()
    {
        if (!didEvaluateSessionAccelerators3)
        {
            if (GameContext.Current.AcceleratorsUsed >= achSessionAccelerator3.Value)
            {
                didEvaluateSessionAccelerators3 = true;

                if (!data.IsAchievementActive(AchievementType.SessionAccelerator3))
                {
                    data.SetAchievement(AchievementType.SessionAccelerator3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionAccelerator3);
                }
            }
        }
    }

    /// <summary>
    /// Survive tiers read CrashesSurvived, which only SurviceCrash raises in this class.
    /// </summary>
    private void EvaluateAchievmentSessionSurvive1()
    {
        if (!didEvaluateSessionSurvive1)
        {
            if (GameContext.Current.CrashesSurvived >= achSessionSurvive1.Value)
            {
                didEvaluateSessionSurvive1 = true;

                if (!data.IsAchievementActive(AchievementType.SessionSurvive1))
                {
                    data.SetAchievement(AchievementType.SessionSurvive1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionSurvive1);
                }
            }
        }
    }

    /// <summary>
    /// Second survive tier, same counter, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionSurvive2()
    {
        if (!didEvaluateSessionSurvive2)
        {
            if (GameContext.Current.CrashesSurvived >= achSessionSurvive2.Value)
            {
                didEvaluateSessionSurvive2 = true;

                if (!data.IsAchievementActive(AchievementType.SessionSurvive2))
                {
                    data.SetAchievement(AchievementType.SessionSurvive2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionSurvive2);
                }
            }
        }
    }

    /// <summary>
    /// Third survive tier, same counter, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionSurvive3()
    {
        if (!didEvaluateSessionSurvive3)
        {
            if (GameContext.Current.CrashesSurvived >= achSessionSurvive3.Value)
            {
                didEvaluateSessionSurvive3 = true;

                if (!data.IsAchievementActive(AchievementType.SessionSurvive3))
                {
                    data.SetAchievement(AchievementType.SessionSurvive3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionSurvive3);
                }
            }
        }
    }

    /// <summary>
    /// Needs two things at once: zero powerups collected this game and bike distance at or past
    /// Value. Example with Value 1000: distance 1200 with no powerups unlocks; distance 1200 after
    /// one powerup does not, and the latch stays false, so the check runs and fails on every later
    /// pass.
    /// </summary>
    private void EvaluateAchievmentSessionNoPoweupPoints1()
    {
        if (!didEvaluateSessionNoPoweupPoints1)
        {
            // Distance comes from GameContext.Current.Bike, the same bike CollectPowerup calls
            // Powerup on, rather than from a counter kept by this class.
            if (GameContext.Current.PowerupsCollected == 0 && GameContext.Current.Bike.Distance >= achSessionNoPoweupPoints1.Value)
            {
                didEvaluateSessionNoPoweupPoints1 = true;

                if (!data.IsAchievementActive(AchievementType.SessionNoPoweupPoints1))
                {
                    data.SetAchievement(AchievementType.SessionNoPoweupPoints1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionNoPoweupPoints1);
                }
            }
        }
    }

    /// <summary>
    /// Second distance tier, same two conditions, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionNoPoweupPoints2()
    {
        if (!didEvaluateSessionNoPoweupPoints2)
        {
            if (GameContext.Current.PowerupsCollected == 0 && GameContext.Current.Bike.Distance >= achSessionNoPoweupPoints2.Value)
            {
                didEvaluateSessionNoPoweupPoints2 = true;

                if (!data.IsAchievementActive(AchievementType.SessionNoPoweupPoints2))
                {
                    data.SetAchievement(AchievementType.SessionNoPoweupPoints2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionNoPoweupPoints2);
                }
            }
        }
    }

    /// <summary>
    /// Third distance tier, same two conditions, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentSessionNoPoweupPoints3()
    {
        if (!didEvaluateSessionNoPoweupPoints3)
        {
            if (GameContext.Current.PowerupsCollected == 0 && GameContext.Current.Bike.Distance >= achSessionNoPoweupPoints3.Value)
            {
                didEvaluateSessionNoPoweupPoints3 = true;

                if (!data.IsAchievementActive(AchievementType.SessionNoPoweupPoints3))
                {
                    data.SetAchievement(AchievementType.SessionNoPoweupPoints3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.SessionNoPoweupPoints3);
                }
            }
        }
    }
    #endregion

    #region Total
    /// <summary>
    /// Total tiers compare stored totals in data, so counts from earlier games add up. Example with
    /// Value 1000: 990 protons stored before this game plus 10 collected now reaches 1000 and
    /// unlocks mid-game.
    /// </summary>
    private void EvaluateAchievmentTotalProtons1()
    {
        if (!didEvaluateTotalProtons1)
        {
            if (data.TotalProtonsCollected >= achTotalProtons1.Value)
            {
                didEvaluateTotalProtons1 = true;

                if (!data.IsAchievementActive(AchievementType.TotalProtons1))
                {
                    data.SetAchievement(AchievementType.TotalProtons1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalProtons1);
                }
            }
        }
    }

    /// <summary>
    /// Second lifetime proton tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalProtons2()
    {
        if (!didEvaluateTotalProtons2)
        {
            if (data.TotalProtonsCollected >= achTotalProtons2.Value)
            {
                didEvaluateTotalProtons2 = true;

                if (!data.IsAchievementActive(AchievementType.TotalProtons2))
                {
                    data.SetAchievement(AchievementType.TotalProtons2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalProtons2);
                }
            }
        }
    }

    /// <summary>
    /// Third lifetime proton tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalProtons3()
    {
        if (!didEvaluateTotalProtons3)
        {
            if (data.TotalProtonsCollected >= achTotalProtons3.Value)
            {
                didEvaluateTotalProtons3 = true;

                if (!data.IsAchievementActive(AchievementType.TotalProtons3))
                {
                    data.SetAchievement(AchievementType.TotalProtons3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalProtons3);
                }
            }
        }
    }

    /// <summary>
    /// Lifetime atom tiers read TotalAtomsCollected, raised by CollectAtom alongside the session
    /// count.
    /// </summary>
    private void EvaluateAchievmentTotalAtoms1()
    {
        if (!didEvaluateTotalAtoms1)
        {
            if (data.TotalAtomsCollected >= achTotalAtoms1.Value)
            {
                didEvaluateTotalAtoms1 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAtoms1))
                {
                    data.SetAchievement(AchievementType.TotalAtoms1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAtoms1);
                }
            }
        }
    }

    /// <summary>
    /// Second lifetime atom tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalAtoms2()
    {
        if (!didEvaluateTotalAtoms2)
        {
            if (data.TotalAtomsCollected >= achTotalAtoms2.Value)
            {
                didEvaluateTotalAtoms2 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAtoms2))
                {
                    data.SetAchievement(AchievementType.TotalAtoms2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAtoms2);
                }
            }
        }
    }

    /// <summary>
    /// Third lifetime atom tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalAtoms3()
    {
        if (!didEvaluateTotalAtoms3)
        {
            if (data.TotalAtomsCollected >= achTotalAtoms3.Value)
            {
                didEvaluateTotalAtoms3 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAtoms3))
                {
                    data.SetAchievement(AchievementType.TotalAtoms3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAtoms3);
                }
            }
        }
    }

    /// <summary>
    /// Lifetime accelerator tiers read TotalAcceleratorsUsed, the value UseAccelerator logs as the
    /// total.
    /// </summary>
    private void EvaluateAchievmentTotalAccelerators1()
    {
        if (!didEvaluateTotalAccelerators1)
        {
            if (data.TotalAcceleratorsUsed >= achTotalAccelerator1.Value)
            {
                didEvaluateTotalAccelerators1 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAccelerator1))
                {
                    data.SetAchievement(AchievementType.TotalAccelerator1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAccelerator1);
                }
            }
        }
    }

    /// <summary>
    /// Second lifetime accelerator tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalAccelerators2()
    {
        if (!didEvaluateTotalAccelerators2)
        {
            if (data.TotalAcceleratorsUsed >= achTotalAccelerator2.Value)
            {
                didEvaluateTotalAccelerators2 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAccelerator2))
                {
                    data.SetAchievement(AchievementType.TotalAccelerator2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAccelerator2);
                }
            }
        }
    }

    /// <summary>
    /// Third lifetime accelerator tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalAccelerators3()
    {
        if (!didEvaluateTotalAccelerators3)
        {
            if (data.TotalAcceleratorsUsed >= achTotalAccelerator3.Value)
            {
                didEvaluateTotalAccelerators3 = true;

                if (!data.IsAchievementActive(AchievementType.TotalAccelerator3))
                {
                    data.SetAchievement(AchievementType.TotalAccelerator3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalAccelerator3);
                }
            }
        }
    }

    /// <summary>
    /// Lifetime survive tiers read TotalCrashesSurvived, raised by SurviceCrash.
    /// </summary>
    private void EvaluateAchievmentTotalSurvive1()
    {
        if (!didEvaluateTotalSurvive1)
        {
            if (data.TotalCrashesSurvived >= achTotalSurvive1.Value)
            {
                didEvaluateTotalSurvive1 = true;

                if (!data.IsAchievementActive(AchievementType.TotalSurvive1))
                {
                    data.SetAchievement(AchievementType.TotalSurvive1);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalSurvive1);
                }
            }
        }
    }

    /// <summary>
    /// Second lifetime survive tier, own threshold and latch.
    /// </summary>
    private void EvaluateAchievmentTotalSurvive2()
    {
        if (!didEvaluateTotalSurvive2)
        {
            if (data.TotalCrashesSurvived >= achTotalSurvive2.Value)
            {
                didEvaluateTotalSurvive2 = true;

                if (!data.IsAchievementActive(AchievementType.TotalSurvive2))
                {
                    data.SetAchievement(AchievementType.TotalSurvive2);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalSurvive2);
                }
            }
        }
    }

    /// <summary>
    /// Third lifetime survive tier and the last evaluator called by EvaluateAchievmentsRealtime.
    /// </summary>
    private void EvaluateAchievmentTotalSurvive3()
    {
        if (!didEvaluateTotalSurvive3)
        {
            if (data.TotalCrashesSurvived >= achTotalSurvive3.Value)
            {
                didEvaluateTotalSurvive3 = true;

                if (!data.IsAchievementActive(AchievementType.TotalSurvive3))
                {
                    data.SetAchievement(AchievementType.TotalSurvive3);
                    GameContext.Current.GameGUI.ShowAchievement(AchievementType.TotalSurvive3);
                }
            }
        }
    }
    #endregion
    #endregion
}
