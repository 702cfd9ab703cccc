/*
 * ScriptableObject asset holding a list of single-animation settings.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SingleStaticAnimationDataModel :  ScriptableObject
{
    public List<AnimationData> StaticAnimationDataList;
}
