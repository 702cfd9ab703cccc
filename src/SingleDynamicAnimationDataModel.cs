/*
 * ScriptableObject asset holding a list of single-animation settings.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SingleDynamicAnimationDataModel :  ScriptableObject
{
    public List<AnimationData> DynamicAnimationDataList;
}
