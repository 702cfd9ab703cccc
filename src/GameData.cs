/*
 * Asset of starting counts for life, slack and wiper in the free and pro versions, plus
 * AddRefreshCount for the free version, each bounded by a Range in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class GameData : ScriptableObject
{
    [Header("Free Version")]
    [Range(0, 50)]
    public int DefaultLife;
    [Range(0, 10)]
    public int DefaultSlack;
    [Range(0, 50)]
    public int DefaultWipper;
    [Range(0, 10)]
    public int AddRefreshCount;

    [Header("Pro Version")]
    [Range(0, 10)]
    public int ProLife;
    [Range(0, 10)]
    public int ProSlack;
    [Range(0, 10)]
    public int ProWipper;
}
