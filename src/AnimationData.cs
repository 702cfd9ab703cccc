/*
 * Serializable settings for one animation: its type, integer type and variant values, and a
 * position range.
 */
using UnityEngine;

[System.Serializable]
public class AnimationData
{
    public AnimationType AnimationType;
    public int AnimationTypeValue;
    public int AnimationVarientValue;
    public float MinPositionValue;
    public float MaxPositionValue;
}
