/*
 * Serializable data for episodes and levels: each episode holds a name, its levels and its global
 * level offset, and each level holds its texts, costs, rewards and image type.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelData
{
    public enum ImageType
    {
        SimpleZombie,
        GreenZombie,
        BossZombie,
    }

    public string Title;
    public string Message1;
    public string Objective;
    public string Target;
    public string Intel;
    public string Message2;


    public string WinCaseMessage;
    public string FailCaseMessage;
    public int CashCost;
    public int EnergyCost;
    public int RecommendedGunId;
    public ImageType imageType;
    public int MinimumXP;

    /// <summary>
    /// Auto-properties are not serialized by Unity, so these flags exist only at runtime and are
    /// set by the level panel.
    /// </summary>
    public bool IsLocked{get;set;}
    public bool IsSelected { get; set; }
}

[System.Serializable]
public class Sniper3DLevelInfo
{
    public string EpisodeName;
    public Sniper3DLevelData[] _LevelData;
    public int LevelToUnlockEpisode=10;
}
