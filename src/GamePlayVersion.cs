/*
 * Stores the current game version in a static field, set and read through static methods without
 * any instance.
 */
using UnityEngine;

public class GamePlayVersion : MonoBehaviour
{
    private static GameVersion CurrentGameVersion;
    public static void SetGameVersion(GameVersion gameversion)
    {
        CurrentGameVersion = gameversion;
    }

    public static GameVersion GetGameVersion()
    {
        return CurrentGameVersion;
    }
}
