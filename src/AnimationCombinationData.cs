/*
 * Serializable settings for combining two animations: for each, a type, a position range and a
 * variant.
 */
using UnityEngine;

[System.Serializable]
public class AnimationCombinationData
{
    public AnimationType AnimationType1;
    public AnimationType AnimationType2;

    public float MinPositionValue1;
    public float MaxPositionValue1;

    public float MinPositionValue2;
    public float MaxPositionValue2;

    public int Varient1;
    public int Varient2;
}
