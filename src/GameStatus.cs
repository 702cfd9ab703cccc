/*
 * Holds the current game status in a static property shared by all callers.
 */
using UnityEngine;

public class GameStatus
{
    private static Status currentGameStatus;

    public static Status CurrentGameStatus
    {
        get
        {
            return currentGameStatus;
        }
        set
        {
            currentGameStatus = value;
        }
    }
}
