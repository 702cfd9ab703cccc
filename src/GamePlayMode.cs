/*
 * Holds the current play mode in a static property that any code can read or set.
 */
using UnityEngine;

public class GamePlayMode   
{
    private static PlayMode currentGamePlayMode;

    public static PlayMode CurrentGamePlayMode
    {
        get
        {
            return currentGamePlayMode;
        }
        set
        {
            currentGamePlayMode = value;
        }
    }
}
