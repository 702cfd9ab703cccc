/*
 * Asset of app identity settings: a shared company and game name, an Android bundle ID, and
 * separate iOS ID sets for the free and pro builds.
 */
using UnityEngine;
[System.Serializable]
public class IOSData
{
    public string AppleID = string.Empty;
    public string BunddleId = string.Empty;
    public string LeaderBoardID = string.Empty;
}
public class CommonSettings : ScriptableObject {
    [Header("iOS")]
    public IOSData IOSFreeGameData;
    public IOSData IOSProGameData;

    [Header("Common")]
    public string CompanyName = string.Empty;
    public string GameName = string.Empty;

    [Header("Android")]
    public string AndroidBunddleId = string.Empty;
}
