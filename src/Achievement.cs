using UnityEngine;

/// <summary>
/// One tier of an achievement: the Value it is reached at, and how the pause menu, the notice and
/// the leaderboard show it.
/// </summary>
public class Achievement
{
    public AchievementType Type;
    public int Value;
    public string Description;
    public Vector2 IconPosition;
    public string OpenfeintID;
    public bool IsGlobal;

    /// <summary>
    /// The icon is the type's cell in the GUI atlas, 64 pixels a cell, eight to a row; the
    /// lifetime tiers are global.
    /// </summary>
    public Achievement(AchievementType type, int value, string description, bool isGlobal)
    {
        Type = type;
        Value = value;
        Description = description;
        IconPosition = new Vector2(64 * ((int)type % 8), 64 * ((int)type / 8));
        OpenfeintID = type.ToString();
        IsGlobal = isGlobal;
    }
}
