/*
 * Holds a fixed table of achievement tiers and looks them up by casting the AchievementType to an
 * index. The array must therefore list the enum members in order, with none missing. Session tiers
 * are not global, while total and high-score tiers are, and each description carries a {0} for the
 * tier's Value. SortedAvailableAchievements builds a new list on each read, asking GameData which
 * types are already active and keeping the rest.
 */
using System.Collections;

/// <summary>
/// The definitions of every achievement, three rising tiers a kind, in AchievementType order.
/// </summary>
public class AchievementManager
{
    /// <summary>
    /// Thirty entries, ten kinds of three tiers each, with Value rising across the three. Entry i
    /// must be the achievement whose type casts to i, or GetAchievement returns the wrong one.
    /// </summary>
    private static Achievement[] achievements = {
        new Achievement(AchievementType.SessionProtons1, 50, "collect {0} protons\nin one game", false),
        new Achievement(AchievementType.SessionProtons2, 150, "collect {0} protons\nin one game", false),
        new Achievement(AchievementType.SessionProtons3, 300, "collect {0} protons\nin one game", false),
        new Achievement(AchievementType.SessionAtoms1, 5, "collect {0} atoms\nin one game", false),
        new Achievement(AchievementType.SessionAtoms2, 15, "collect {0} atoms\nin one game", false),
        new Achievement(AchievementType.SessionAtoms3, 30, "collect {0} atoms\nin one game", false),
        new Achievement(AchievementType.SessionAccelerator1, 3, "pass {0} accelerators\nin one game", false),
        new Achievement(AchievementType.SessionAccelerator2, 10, "pass {0} accelerators\nin one game", false),
        new Achievement(AchievementType.SessionAccelerator3, 20, "pass {0} accelerators\nin one game", false),
        new Achievement(AchievementType.SessionSurvive1, 1, "survive {0} crash\nin one game", false),
        new Achievement(AchievementType.SessionSurvive2, 3, "survive {0} crashes\nin one game", false),
        new Achievement(AchievementType.SessionSurvive3, 5, "survive {0} crashes\nin one game", false),
        new Achievement(AchievementType.SessionNoPoweupPoints1, 500, "ride {0} m\nwithout a power-up", false),
        new Achievement(AchievementType.SessionNoPoweupPoints2, 1500, "ride {0} m\nwithout a power-up", false),
        new Achievement(AchievementType.SessionNoPoweupPoints3, 3000, "ride {0} m\nwithout a power-up", false),
        new Achievement(AchievementType.TotalProtons1, 1000, "collect {0} protons\nin total", true),
        new Achievement(AchievementType.TotalProtons2, 5000, "collect {0} protons\nin total", true),
        new Achievement(AchievementType.TotalProtons3, 20000, "collect {0} protons\nin total", true),
        new Achievement(AchievementType.TotalAtoms1, 100, "collect {0} atoms\nin total", true),
        new Achievement(AchievementType.TotalAtoms2, 500, "collect {0} atoms\nin total", true),
        new Achievement(AchievementType.TotalAtoms3, 2000, "collect {0} atoms\nin total", true),
        new Achievement(AchievementType.TotalAccelerator1, 50, "pass {0} accelerators\nin total", true),
        new Achievement(AchievementType.TotalAccelerator2, 200, "pass {0} accelerators\nin total", true),
        new Achievement(AchievementType.TotalAccelerator3, 1000, "pass {0} accelerators\nin total", true),
        new Achievement(AchievementType.TotalSurvive1, 10, "survive {0} crashes\nin total", true),
        new Achievement(AchievementType.TotalSurvive2, 50, "survive {0} crashes\nin total", true),
        new Achievement(AchievementType.TotalSurvive3, 200, "survive {0} crashes\nin total", true),
        new Achievement(AchievementType.HighScoreImproved1, 3, "beat your high score\n{0} times", true),
        new Achievement(AchievementType.HighScoreImproved2, 10, "beat your high score\n{0} times", true),
        new Achievement(AchievementType.HighScoreImproved3, 25, "beat your high score\n{0} times", true)
    };

    public static Achievement GetAchievement(AchievementType type)
    {
        // A type value outside 0 to 29 makes the array access throw IndexOutOfRangeException.
        return achievements[(int)type];
    }

    /// <summary>
    /// The achievements not yet unlocked, in AchievementType order, read afresh at each call.
    /// </summary>
    public static ArrayList SortedAvailableAchievements
    {
        get
        {
            // A fresh list on every read, so callers may change it without touching the table. It
            // is empty once every achievement is active.
            ArrayList available = new ArrayList();
            foreach (Achievement achievement in achievements)
            {
                // Results follow the table order, so the tiers of a kind appear lowest first.
                if (!GameData.Current.IsAchievementActive(achievement.Type))
                {
                    available.Add(achievement);
                }
            }
            return available;
        }
    }
}
