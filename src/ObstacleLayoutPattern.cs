/*
 * Serializable data shapes for obstacle layouts, gathered in one ScriptableObject asset. A
 * single-pattern entry names a combination, pattern and obstacle type. A group adds a difficulty,
 * start delay, min/max range and total obstacle count. Pattern data pairs a pattern with a range.
 * The two animation lists share one entry shape: an animation type and variant with a range.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SinglePatternLayoutData
{
    public CombinationType CombinationType;
    public ObstaclePattern ObstaclePattern;
    public ObstacleType ObstacleType;
}

[System.Serializable]
public class LayoutPatternGroup
{
    public DifficultyLevel DifficultyLevel;
    public int StartDelay;
    public int MinValue;
    public int MaxValue;
    public int TotalObstacle;
}

[System.Serializable]
public class LayoutPatternData
{
    public CombinationType CombinationType;
    public ObstaclePattern ObstaclePattern;
    public ObstacleType ObstacleType;
    public int MinValue;
    public int MaxValue;
}

[System.Serializable]
public class DynamicAnimationsData
{
    public AnimationType DynamicAnimationType;
    public AnimationVarient AnimationVarient;
    public int MinValue;
    public int MaxValue;
}

[System.Serializable]
public class ObstacleLayoutPattern : ScriptableObject
{
    public List<LayoutPatternGroup> LayoutPatternGroupList;
    public List<LayoutPatternData> ObstacleLayoutPatternDataList;
    public List<DynamicAnimationsData> DynamicAnimationsDataList;
    public List<DynamicAnimationsData> DynamicAnimationsCombinationDataList;
}
