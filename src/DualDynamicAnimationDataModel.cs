/*
 * ScriptableObject asset holding a list of paired animation settings.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DualDynamicAnimationDataModel : ScriptableObject
{
    public List<AnimationCombinationData> DualDynamicAnimationCombinationDataList;
}
