/*
 * Debug tool that, when its on-screen button is pressed, activates either the dynamic bouncer or
 * the dynamic splitter with one entry of the single dynamic animation table, previewing that
 * animation on its own.
 */
using System;
using UnityEngine;

public class SingleDynamicAnimationController : MonoBehaviour
{
    public SingleDynamicAnimationDataModel AnimationDataModel;

    public BubbleDynamicBouncer Bouncer;
    public BubbleDynamicSplitter Spliter;

    /// <summary>
    /// Selected table entry and variant, clamped each time they are used rather than when assigned.
    /// </summary>
    int AnimationDataIndex = 0;
    int AnimationVarientIndex = 1;

    void Start()
    {
        
    }

    void TestAnimation()
    {
        // Clamps the entry index to the last entry; for example, index 5 with three entries
        // becomes 2.
        AnimationDataIndex = (AnimationDataIndex > AnimationDataModel.DynamicAnimationDataList.Count - 1) ? AnimationDataModel.DynamicAnimationDataList.Count - 1 : AnimationDataIndex;

        AnimationData CurrentAnimationData = AnimationDataModel.DynamicAnimationDataList[AnimationDataIndex];

        // Caps the variant at the entry's AnimationVarientValue, so 3 becomes 2 when the entry
        // allows 2; a smaller variant is kept.
        AnimationVarientIndex = (AnimationVarientIndex > CurrentAnimationData.AnimationVarientValue) ? CurrentAnimationData.AnimationVarientValue : AnimationVarientIndex;

        // Integer Random.Range(0, 2) yields 0 or 1, picking the bouncer or the splitter with equal
        // chance.
        int obstacleType = UnityEngine.Random.Range(0, 2);

        switch (obstacleType)
        {
            case 0:
                {
                    Bouncer.Activate(CurrentAnimationData.AnimationTypeValue,
                                          AnimationVarientIndex,
                                          CurrentAnimationData.MinPositionValue,
                                          CurrentAnimationData.MaxPositionValue);

                    break;
                }
            case 1:
                {
                    Spliter.Activate(CurrentAnimationData.AnimationTypeValue,
                                           AnimationVarientIndex,
                                           CurrentAnimationData.MinPositionValue,
                                           CurrentAnimationData.MaxPositionValue);

                    break;
                }
        }
    }

    void OnGUI()
    {   
        if (GUILayout.Button("Test Single Animation"))
        {
            TestAnimation();
        }
    }
}
