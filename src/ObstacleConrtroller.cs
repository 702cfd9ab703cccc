/*
 * Schedules and places bubble obstacles as single bubbles are blasted. Initalise deactivates all
 * eight obstacle objects and sets the first blast target. After that, RefreshObstacleLayout does
 * nothing until the Single blast count reaches TargetBlastCount. It then draws a layout from the
 * current pattern's weighted ranges, activates one or two obstacles through SingleObstacleLayOut
 * or DoubleObstacleLayOut, and calls RefreshTargetBlastCount to push the target further out.
 * Position ranges come from the single, dual or mixed data models, while type and variant values
 * come from the two single-obstacle models. Progress through patterns and groups lives in private
 * counters, so Initalise must run before the first RefreshObstacleLayout.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using System.Collections.Generic;

public class ObstacleConrtroller : MonoBehaviour
{
    /// <summary>
    /// Slot 1 objects take single layouts and the first obstacle of a double layout, and slot 2
    /// objects take the second. In a mixed static and dynamic pair, the dynamic obstacle always
    /// uses a slot 1 dynamic object and the static one a slot 2 static object, whichever order was
    /// drawn.
    /// </summary>
    [Header("StaticSplitter")]
    public BubbleStaticSplitter BubbleStaticSplitter1;

    public BubbleStaticSplitter BubbleStaticSplitter2;

    [Header("StaticBouncer")]
    public BubbleStaticBouncer BubbleStaticBouncer1;

    public BubbleStaticBouncer BubbleStaticBouncer2;

    [Header("DynamicSplitter")]
    public BubbleDynamicSplitter BubbleDynamicSplitter1;

    public BubbleDynamicSplitter BubbleDynamicSplitter2;

    [Header("DynamicBouncer")]
    public BubbleDynamicBouncer BubbleDynamicBouncer1;

    public BubbleDynamicBouncer BubbleDynamicBouncer2;

    /// <summary>
    /// Lookup tables searched by AnimationType. The two single models supply type, variant and
    /// position values. The dual and mixed models supply the paired position ranges for a double
    /// layout.
    /// </summary>
    [Header("DataModels")]
    public SingleStaticAnimationDataModel SingleStaticAnimationDataModel;

    public SingleDynamicAnimationDataModel SingleDynamicAnimationDataModel;

    public DualStaticAnimationDataModel DualStaticAnimationDataModel;

    public DualDynamicAnimationDataModel DualDynamicAnimationDataModel;

    public StaticDynamicAnimationDataModel StaticDynamicAnimationDataModel;

    /// <summary>
    /// Patterns are played in list order. The index is clamped, so once the last pattern is reached
    /// it is reused for every later obstacle.
    /// </summary>
    [Header("ObstacleLayoutPattern")]
    public List<ObstacleLayoutPattern> ObstacleLayoutPatternList;

    /// <summary>
    /// Obstacles scheduled so far in the current group, counted from 1, so the obstacle whose
    /// target was just set counts as the first.
    /// </summary>
    int TotalObstacle;

    /// <summary>
    /// Cumulative Single blast count at which the next layout fires. The restart path sets it from
    /// 0; otherwise each refresh adds to it.
    /// </summary>
    int TargetBlastCount;

    /// <summary>
    /// Position within CurrentObstacleLayOutPattern.LayoutPatternGroupList; reset to 0 whenever a
    /// pattern starts.
    /// </summary>
    int ObstacleLayoutGroupIndex;

    int ObstacleLayoutPatternListIndex;

    /// <summary>
    /// Scratch record reused across calls that keeps the last drawn combination. If a draw matches
    /// no entry, the previous selection is laid out again.
    /// </summary>
    SinglePatternLayoutData SinglePatterLayoutData;

    ObstacleLayoutPattern CurrentObstacleLayOutPattern;

    LayoutPatternGroup CurrentLayoutPatternGroup;

    void Start()
    {
        // Created here rather than in Initalise, so Unity must have run Start before the first
        // RefreshObstacleLayout reaches the draw.
        SinglePatterLayoutData = new SinglePatternLayoutData();
    }

    /// <summary>
    /// Deactivates every obstacle object and clears the current pattern. This makes
    /// RefreshTargetBlastCount take its restart path, rewinding to the first group of the first
    /// pattern with a target counted from zero.
    /// </summary>
    public void Initalise()
    {
        BubbleStaticSplitter1.DeActivate();
        BubbleStaticSplitter2.DeActivate();

        BubbleStaticBouncer1.DeActivate();
        BubbleStaticBouncer2.DeActivate();

        BubbleDynamicSplitter1.DeActivate();
        BubbleDynamicSplitter2.DeActivate();

        BubbleDynamicBouncer1.DeActivate();
        BubbleDynamicBouncer2.DeActivate();

        CurrentObstacleLayOutPattern = null;

        RefreshTargetBlastCount();
    }

    /// <summary>
    /// Advances the schedule by one obstacle and adds the blast gap before it to TargetBlastCount.
    /// Example with StartDelay 5, MinValue 3 and MaxValue 6: the restart path sets the target to 0
    /// + 5 + r, where r is 3 to 5, so 9 when r is 4. Each later obstacle in that group adds another
    /// 3 to 5.
    /// </summary>
    void RefreshTargetBlastCount()
    {
        if (CurrentObstacleLayOutPattern == null)
        {
            TotalObstacle = 1;
            TargetBlastCount = 0;
            ObstacleLayoutGroupIndex = 0;
            ObstacleLayoutPatternListIndex = 0;

            // The restart path begins with the first group of the first pattern.
            CurrentObstacleLayOutPattern = ObstacleLayoutPatternList[ObstacleLayoutPatternListIndex];
            CurrentLayoutPatternGroup = CurrentObstacleLayOutPattern.LayoutPatternGroupList[ObstacleLayoutGroupIndex];
            // Integer Random.Range excludes its maximum, so the gap runs from MinValue to MaxValue
            // - 1.
            int randomValue = UnityEngine.Random.Range(CurrentLayoutPatternGroup.MinValue, CurrentLayoutPatternGroup.MaxValue);
            TargetBlastCount = TargetBlastCount + CurrentLayoutPatternGroup.StartDelay + randomValue;

           Debug.Log("===================CurrentObstacleLayOutPattern Null=================");
           Debug.Log("TargetBlastCount    " + TargetBlastCount + "   Random Value :  " + randomValue + "     ObstacleLayoutGroupIndex   " + ObstacleLayoutGroupIndex + "    TotalObstacle   " + TotalObstacle);
        }
        else
        {
            // The schedule moves to the next pattern only when the last group of the pattern has
            // placed all its obstacles. TotalObstacle is compared before it is incremented: a
            // group with TotalObstacle 3 places obstacles 1, 2 and 3, and the fourth call moves
            // on.
            if (ObstacleLayoutGroupIndex == CurrentObstacleLayOutPattern.LayoutPatternGroupList.Count - 1 && TotalObstacle >= CurrentLayoutPatternGroup.TotalObstacle)
            {
                TotalObstacle = 1;
                ObstacleLayoutGroupIndex = 0;
                ObstacleLayoutPatternListIndex++;
                // The index is clamped instead of wrapped, so after the last pattern ends it
                // starts again at its own first group.
                ObstacleLayoutPatternListIndex = ObstacleLayoutPatternListIndex >= ObstacleLayoutPatternList.Count ? ObstacleLayoutPatternList.Count - 1 : ObstacleLayoutPatternListIndex;

                CurrentObstacleLayOutPattern = ObstacleLayoutPatternList[ObstacleLayoutPatternListIndex];
                CurrentLayoutPatternGroup = CurrentObstacleLayOutPattern.LayoutPatternGroupList[ObstacleLayoutGroupIndex];

                int randomValue = UnityEngine.Random.Range(CurrentLayoutPatternGroup.MinValue, CurrentLayoutPatternGroup.MaxValue);
                // A new pattern's first group adds its StartDelay on top of the random gap, as on
                // the restart path.
                TargetBlastCount = TargetBlastCount + CurrentLayoutPatternGroup.StartDelay + randomValue;
                
                Debug.Log("===================CurrentObstacleLayOutPattern Move To Next  Group =================");
                Debug.Log("TargetBlastCount    " + TargetBlastCount + "   Random Value :  " + randomValue + "     ObstacleLayoutGroupIndex   " + ObstacleLayoutGroupIndex + "    TotalObstacle   " + TotalObstacle);
            }
            else
            {
                // A finished group that is not the last steps to the next group in the same
                // pattern and adds that group's StartDelay.
                if (TotalObstacle >= CurrentLayoutPatternGroup.TotalObstacle)
                {
                    TotalObstacle = 1;
                    ObstacleLayoutGroupIndex++;
                    CurrentLayoutPatternGroup = CurrentObstacleLayOutPattern.LayoutPatternGroupList[ObstacleLayoutGroupIndex];

                    int randomValue = UnityEngine.Random.Range(CurrentLayoutPatternGroup.MinValue, CurrentLayoutPatternGroup.MaxValue);
                    TargetBlastCount = TargetBlastCount + CurrentLayoutPatternGroup.StartDelay + randomValue;
                    Debug.Log("===================CurrentObstacleLayoutGroup Move To Next =================");

                    Debug.Log("TargetBlastCount    " + TargetBlastCount + "   Random Value :  " + randomValue + "     ObstacleLayoutGroupIndex   " + ObstacleLayoutGroupIndex + "    TotalObstacle   " + TotalObstacle);
                }
                else
                {
                    // Still inside the group: count one more obstacle and add only the random gap,
                    // with no StartDelay.
                    TotalObstacle++;
                    int randomValue = UnityEngine.Random.Range(CurrentLayoutPatternGroup.MinValue, CurrentLayoutPatternGroup.MaxValue);
                    TargetBlastCount = TargetBlastCount + randomValue;
                    Debug.Log("TargetBlastCount    " + TargetBlastCount + "   Random Value :  " + randomValue + "     ObstacleLayoutGroupIndex   " + ObstacleLayoutGroupIndex + "    TotalObstacle   " + TotalObstacle);
                }

            }
        }
    }

    /// <summary>
    /// Does nothing until the Single count reaches TargetBlastCount, then places one layout and
    /// schedules the next. Each call places at most one layout, so a count that has jumped past
    /// several targets catches up one call at a time.
    /// </summary>
    public void RefreshObstacleLayout()
    {
        // Only the count for BubbleType.Single is compared with the target.
        if (BubbleBlastCount.GetBubbleBlastCount(BubbleType.Single) < TargetBlastCount)
        {
            return;
        }

        // Integer Random.Range(0, 100) gives a whole number from 0 to 99, stored as float. Each
        // entry's MinValue to MaxValue range is inclusive at both ends, and the first entry whose
        // range holds the draw wins, so where ranges overlap the earlier entry takes the draw.
        float randomValue = UnityEngine.Random.Range(0, 100);

        foreach (var item in CurrentObstacleLayOutPattern.ObstacleLayoutPatternDataList)
        {
            if (randomValue >= item.MinValue && randomValue <= item.MaxValue)
            {
                // Only these three fields are copied from the winning entry; they decide single or
                // double, static or dynamic, and splitter or bouncer.
                SinglePatterLayoutData.CombinationType = item.CombinationType;
                SinglePatterLayoutData.ObstaclePattern = item.ObstaclePattern;
                SinglePatterLayoutData.ObstacleType = item.ObstacleType;

                break;
            }
        }

        // For a single obstacle, a Static pattern keeps StaticAnimation. A Dynamic pattern draws
        // its animation from DynamicAnimationsDataList, using the same 0 to 99 draw and
        // first-match rule as the layout draw.
        if (SinglePatterLayoutData.CombinationType == CombinationType.Single)
        {
            AnimationType animationType = AnimationType.StaticAnimation;

            if (SinglePatterLayoutData.ObstaclePattern == ObstaclePattern.Static)
            {

            }

            if (SinglePatterLayoutData.ObstaclePattern == ObstaclePattern.Dynamic)
            {
                randomValue = UnityEngine.Random.Range(0, 100);

                foreach (var item in CurrentObstacleLayOutPattern.DynamicAnimationsDataList)
                {
                    if (randomValue >= item.MinValue && randomValue <= item.MaxValue)
                    {
                        animationType = item.DynamicAnimationType;
                        break;
                    }
                }

            }

            SingleObstacleLayOut(animationType, SinglePatterLayoutData.ObstacleType);

        }

        // For two obstacles, a Static pattern keeps both types at StaticAnimation. Dynamic draws
        // each of the two from DynamicAnimationsCombinationDataList independently, so both may
        // come out equal. StaticDynamic leaves the first as StaticAnimation and draws only the
        // second from DynamicAnimationsDataList; when that draw is not StaticAnimation,
        // DoubleObstacleLayOut handles the pair in its static-then-dynamic branch.
        if (SinglePatterLayoutData.CombinationType == CombinationType.Both)
        {

            AnimationType animationType1 = AnimationType.StaticAnimation;
            AnimationType animationType2 = AnimationType.StaticAnimation;

            if (SinglePatterLayoutData.ObstaclePattern == ObstaclePattern.Static)
            {

            }

            if (SinglePatterLayoutData.ObstaclePattern == ObstaclePattern.Dynamic)
            {
                randomValue = UnityEngine.Random.Range(0, 100);

                foreach (var item in CurrentObstacleLayOutPattern.DynamicAnimationsCombinationDataList)
                {
                    if (randomValue >= item.MinValue && randomValue <= item.MaxValue)
                    {
                        animationType1 = item.DynamicAnimationType;
                        break;
                    }
                }

                randomValue = UnityEngine.Random.Range(0, 100);

                foreach (var item in CurrentObstacleLayOutPattern.DynamicAnimationsCombinationDataList)
                {
                    if (randomValue >= item.MinValue && randomValue <= item.MaxValue)
                    {
                        animationType2 = item.DynamicAnimationType;
                        break;
                    }
                }
            }

            if (SinglePatterLayoutData.ObstaclePattern == ObstaclePattern.StaticDynamic)
            {
                randomValue = UnityEngine.Random.Range(0, 100);

                foreach (var item in CurrentObstacleLayOutPattern.DynamicAnimationsDataList)
                {
                    if (randomValue >= item.MinValue && randomValue <= item.MaxValue)
                    {
                        animationType2 = item.DynamicAnimationType;
                        break;
                    }
                }

            }

            DoubleObstacleLayOut(animationType1, animationType2, SinglePatterLayoutData.ObstacleType);
        }

        // Reached whenever the target was met, whether or not an obstacle was activated, so the
        // schedule advances once per placed or attempted layout.
        RefreshTargetBlastCount();
    }

    /// <summary>
    /// Places one obstacle in slot 1. StaticAnimation selects the static objects and table, and any
    /// other type the dynamic ones. Only Splitter and Bouncer activate anything; other obstacle
    /// types map to Non. Unlike a double layout, the entry's AnimationVarientValue is passed as is
    /// rather than drawn at random.
    /// </summary>
    public void SingleObstacleLayOut(AnimationType animationType, ObstacleType obstacleType)
    {
        ObstaclePattern obstaclePattern = (animationType == AnimationType.StaticAnimation) ? ObstaclePattern.Static : ObstaclePattern.Dynamic;
        ObstacleType currentObstacleType = ObstacleType.Non;

        switch (obstacleType)
        {
            case ObstacleType.Splitter: currentObstacleType = ObstacleType.Splitter; break;
            case ObstacleType.Bouncer: currentObstacleType = ObstacleType.Bouncer; break;
        }

        Debug.Log("SINGLE=>\tObstaclePattern  : " + obstaclePattern.ToString() + "\tObstacleType  :- " + currentObstacleType.ToString());


        // Type, variant and position values all come from the first matching entry of the single
        // static table.
        if (obstaclePattern == ObstaclePattern.Static)
        {
            foreach (var item in SingleStaticAnimationDataModel.StaticAnimationDataList)
            {
                if (animationType == item.AnimationType)
                {
                    int animationTypeValue = item.AnimationTypeValue;
                    int animationVarientValue = item.AnimationVarientValue;
                    float minPositionValue = item.MinPositionValue;
                    float maxPositionValue = item.MaxPositionValue;

                    if (currentObstacleType == ObstacleType.Splitter)
                    {
                        BubbleStaticSplitter1.Activate(animationTypeValue, animationVarientValue, minPositionValue, maxPositionValue);
                    }

                    if (currentObstacleType == ObstacleType.Bouncer)
                    {
                        BubbleStaticBouncer1.Activate(animationTypeValue, animationVarientValue, minPositionValue, maxPositionValue);
                    }

                    break;
                }
            }
        }

        // Same lookup against the single dynamic table, driving the slot 1 dynamic objects.
        if (obstaclePattern == ObstaclePattern.Dynamic)
        {
            foreach (var item in SingleDynamicAnimationDataModel.DynamicAnimationDataList)
            {
                if (animationType == item.AnimationType)
                {
                    int animationTypeValue = item.AnimationTypeValue;
                    int animationVarientValue = item.AnimationVarientValue;
                    float minPositionValue = item.MinPositionValue;
                    float maxPositionValue = item.MaxPositionValue;

                    if (currentObstacleType == ObstacleType.Splitter)
                    {
                        BubbleDynamicSplitter1.Activate(animationTypeValue, animationVarientValue, minPositionValue, maxPositionValue);
                    }

                    if (currentObstacleType == ObstacleType.Bouncer)
                    {
                        BubbleDynamicBouncer1.Activate(animationTypeValue, animationVarientValue, minPositionValue, maxPositionValue);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Places two obstacles. The four branches cover each static and dynamic pairing, and only the
    /// one matching both patterns runs. Position ranges come from the first combination entry whose
    /// pair of animation types matches exactly. Type and variant values come from the single models
    /// through the Get helpers. With no matching entry, nothing is activated.
    /// </summary>
    public void DoubleObstacleLayOut(AnimationType animationType1, AnimationType animationType2, ObstacleType obstacleType)
    {
        ObstacleType currentObstacleType1 = ObstacleType.Non;
        ObstacleType currentObstacleType2 = ObstacleType.Non;

        ObstaclePattern obstaclePattern1;
        ObstaclePattern obstaclePattern2;

        obstaclePattern1 = (animationType1 == AnimationType.StaticAnimation) ? ObstaclePattern.Static : ObstaclePattern.Dynamic;
        obstaclePattern2 = (animationType2 == AnimationType.StaticAnimation) ? ObstaclePattern.Static : ObstaclePattern.Dynamic;

        // Mixed types fix the order: SplitterBouncer makes the first obstacle a splitter and the
        // second a bouncer, and BouncerSplitter the reverse. Any other type leaves both at Non.
        switch (obstacleType)
        {
            case ObstacleType.Splitter:
                currentObstacleType1 = ObstacleType.Splitter;
                currentObstacleType2 = ObstacleType.Splitter;
                break;
            case ObstacleType.Bouncer:
                currentObstacleType1 = ObstacleType.Bouncer;
                currentObstacleType2 = ObstacleType.Bouncer;
                break;
            case ObstacleType.SplitterBouncer:
                currentObstacleType1 = ObstacleType.Splitter;
                currentObstacleType2 = ObstacleType.Bouncer;
                break;
            case ObstacleType.BouncerSplitter:
                currentObstacleType1 = ObstacleType.Bouncer;
                currentObstacleType2 = ObstacleType.Splitter;
                break;
        }

        Debug.Log("DOUBLE=>\tObstaclePattern1  : " + obstaclePattern1.ToString() + "\tObstacleType1  :- " + currentObstacleType1.ToString() + "ObstaclePattern2  : " + obstaclePattern2.ToString() + "\tObstacleType2  :- " + currentObstacleType2.ToString());

        // Both static: the first obstacle goes to a slot 1 static object and the second to a slot
        // 2 static object.
        if (obstaclePattern1 == ObstaclePattern.Static && obstaclePattern2 == ObstaclePattern.Static)
        {
            foreach (var item in DualStaticAnimationDataModel.DualStaticAnimationCombinationDataList)
            {
                if (item.AnimationType1 == animationType1 && item.AnimationType2 == animationType2)
                {
                    float minPositionValue1 = item.MinPositionValue1;
                    float minPositionValue2 = item.MinPositionValue2;
                    float maxPositionValue1 = item.MaxPositionValue1;
                    float maxPositionValue2 = item.MaxPositionValue2;

                    // Static variants and types are read straight from the single static table,
                    // giving 0 if the type is missing there.
                    int animationVarientValue1 = GetStaticAnimationVarientValue(animationType1);
                    int animationVarientValue2 = GetStaticAnimationVarientValue(animationType2);

                    int animationTypeValue1 = GetStaticAnimationTypeValue(animationType1);
                    int animationTypeValue2 = GetStaticAnimationTypeValue(animationType2);

                    if (currentObstacleType1 == ObstacleType.Splitter)
                    {
                        BubbleStaticSplitter1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType1 == ObstacleType.Bouncer)
                    {
                        BubbleStaticBouncer1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }


                    if (currentObstacleType2 == ObstacleType.Splitter)
                    {
                        BubbleStaticSplitter2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    if (currentObstacleType2 == ObstacleType.Bouncer)
                    {
                        BubbleStaticBouncer2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    break;
                }
            }
        }

        // Both dynamic: the same layout as the static pair, using the dual dynamic table and the
        // dynamic objects.
        if (obstaclePattern1 == ObstaclePattern.Dynamic && obstaclePattern2 == ObstaclePattern.Dynamic)
        {
            foreach (var item in DualDynamicAnimationDataModel.DualDynamicAnimationCombinationDataList)
            {
                if (item.AnimationType1 == animationType1 && item.AnimationType2 == animationType2)
                {
                    float minPositionValue1 = item.MinPositionValue1;
                    float minPositionValue2 = item.MinPositionValue2;
                    float maxPositionValue1 = item.MaxPositionValue1;
                    float maxPositionValue2 = item.MaxPositionValue2;

                    // Dynamic variants are drawn at random per obstacle, so two obstacles of the
                    // same type can get different variants.
                    int animationVarientValue1 = GetDynamicAnimationVarientValue(animationType1);
                    int animationVarientValue2 = GetDynamicAnimationVarientValue(animationType2);

                    int animationTypeValue1 = GetDynamicAnimationTypeValue(animationType1);
                    int animationTypeValue2 = GetDynamicAnimationTypeValue(animationType2);

                    if (currentObstacleType1 == ObstacleType.Splitter)
                    {
                        BubbleDynamicSplitter1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType1 == ObstacleType.Bouncer)
                    {
                        BubbleDynamicBouncer1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }


                    if (currentObstacleType2 == ObstacleType.Splitter)
                    {
                        BubbleDynamicSplitter2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    if (currentObstacleType2 == ObstacleType.Bouncer)
                    {
                        BubbleDynamicBouncer2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    break;
                }
            }
        }

        // Dynamic first, static second matches the mixed table's own order, in which
        // AnimationType1 is the dynamic type and AnimationType2 the static one.
        if (obstaclePattern1 == ObstaclePattern.Dynamic && obstaclePattern2 == ObstaclePattern.Static)
        {
            foreach (var item in StaticDynamicAnimationDataModel.StaticDynamicAnimationCombinationDataList)
            {
                if (item.AnimationType1 == animationType1 && item.AnimationType2 == animationType2)
                {
                    float minPositionValue1 = item.MinPositionValue1;
                    float minPositionValue2 = item.MinPositionValue2;
                    float maxPositionValue1 = item.MaxPositionValue1;
                    float maxPositionValue2 = item.MaxPositionValue2;

                    int animationVarientValue1 = GetDynamicAnimationVarientValue(animationType1);
                    int animationVarientValue2 = GetStaticAnimationVarientValue(animationType2);

                    int animationTypeValue1 = GetDynamicAnimationTypeValue(animationType1);
                    int animationTypeValue2 = GetStaticAnimationTypeValue(animationType2);

                    if (currentObstacleType1 == ObstacleType.Splitter)
                    {
                        BubbleDynamicSplitter1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType1 == ObstacleType.Bouncer)
                    {
                        BubbleDynamicBouncer1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType2 == ObstacleType.Splitter)
                    {
                        BubbleStaticSplitter2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    if (currentObstacleType2 == ObstacleType.Bouncer)
                    {
                        BubbleStaticBouncer2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    break;
                }
            }
        }

        // Static first, dynamic second reuses the mixed table by searching for the reversed pair
        // and swapping every value. The dynamic obstacle therefore still uses a slot 1 dynamic
        // object and the static one a slot 2 static object. Example: SplitterBouncer with a static
        // first type and a dynamic second type finds the entry listing the dynamic type first,
        // then activates BubbleDynamicBouncer1 and BubbleStaticSplitter2.
        if (obstaclePattern1 == ObstaclePattern.Static && obstaclePattern2 == ObstaclePattern.Dynamic)
        {
            foreach (var item in StaticDynamicAnimationDataModel.StaticDynamicAnimationCombinationDataList)
            {
                if (item.AnimationType1 == animationType2 && item.AnimationType2 == animationType1)
                {
                    float minPositionValue1 = item.MinPositionValue2;
                    float minPositionValue2 = item.MinPositionValue1;
                    float maxPositionValue1 = item.MaxPositionValue2;
                    float maxPositionValue2 = item.MaxPositionValue1;

                    int animationVarientValue1 = GetDynamicAnimationVarientValue(animationType2);
                    int animationVarientValue2 = GetStaticAnimationVarientValue(animationType1);

                    int animationTypeValue1 = GetDynamicAnimationTypeValue(animationType2);
                    int animationTypeValue2 = GetStaticAnimationTypeValue(animationType1);

                    if (currentObstacleType2 == ObstacleType.Splitter)
                    {
                        BubbleDynamicSplitter1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType2 == ObstacleType.Bouncer)
                    {
                        BubbleDynamicBouncer1.Activate(animationTypeValue1, animationVarientValue1, minPositionValue1, maxPositionValue1);
                    }

                    if (currentObstacleType1 == ObstacleType.Splitter)
                    {
                        BubbleStaticSplitter2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    if (currentObstacleType1 == ObstacleType.Bouncer)
                    {
                        BubbleStaticBouncer2.Activate(animationTypeValue2, animationVarientValue2, minPositionValue2, maxPositionValue2);
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the variant of the first matching entry in the single static table, or 0 when the
    /// type has no entry.
    /// </summary>
    int GetStaticAnimationVarientValue(AnimationType animationType)
    {
        int animationVarientValue = 0;

        foreach (var item in SingleStaticAnimationDataModel.StaticAnimationDataList)
        {
            if (animationType == item.AnimationType)
            {
                animationVarientValue = item.AnimationVarientValue;
                break;
            }
        }

        return animationVarientValue;
    }

    /// <summary>
    /// Same lookup for the type value, also 0 when the type is absent.
    /// </summary>
    int GetStaticAnimationTypeValue(AnimationType animationType)
    {
        int animationTypeValue = 0;

        foreach (var item in SingleStaticAnimationDataModel.StaticAnimationDataList)
        {
            if (animationType == item.AnimationType)
            {
                animationTypeValue = item.AnimationTypeValue;
                break;
            }
        }

        return animationTypeValue;
    }

    /// <summary>
    /// Starts at 1. On a match it draws from 1 up to the entry's AnimationVarientValue minus 1,
    /// because integer Random.Range excludes its maximum: for a value of 4 the result is 1, 2 or 3.
    /// With no matching entry the result stays 1.
    /// </summary>
    int GetDynamicAnimationVarientValue(AnimationType animationType)
    {
        int animationVarientValue = 1;

        foreach (var item in SingleDynamicAnimationDataModel.DynamicAnimationDataList)
        {
            if (animationType == item.AnimationType)
            {
                animationVarientValue = UnityEngine.Random.Range(animationVarientValue, item.AnimationVarientValue);
                break;
            }
        }

        return animationVarientValue;
    }

    /// <summary>
    /// Returns 0 when the type is missing from the single dynamic table.
    /// </summary>
    int GetDynamicAnimationTypeValue(AnimationType animationType)
    {
        int animationTypeValue = 0;

        foreach (var item in SingleDynamicAnimationDataModel.DynamicAnimationDataList)
        {
            if (animationType == item.AnimationType)
            {
                animationTypeValue = item.AnimationTypeValue;
                break;
            }
        }

        return animationTypeValue;
    }

}
