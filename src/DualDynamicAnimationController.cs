/*
 * Debug helper driven by an on-screen button. Each press reads one dual combination entry and
 * starts two bouncers with that entry's types, variants and position ranges. Each AnimationType is
 * turned into an integer by looking it up in the single-animation data list.
 */
using UnityEngine;
using UnityEngine.UI;

public class DualDynamicAnimationController : MonoBehaviour {

	public SingleDynamicAnimationDataModel SingleDynamicAnimationDataModel;
	public DualDynamicAnimationDataModel AnimationDataModel;
	public BubbleDynamicBouncer Bouncer1;
	public BubbleDynamicBouncer Bouncer2;
	public BubbleDynamicSplitter Spliter1;
	public BubbleDynamicSplitter Spliter2;

	private int AnimationDataIndex = 0;
	private int AnimationVarientIndex = 1;

	void Start ()
	{

	}

	void TestAnimation()
	{
		// An index past the end is clamped to the last entry, so a large index tests the final
		// combination.
		AnimationDataIndex = AnimationDataIndex > (AnimationDataModel.DualDynamicAnimationCombinationDataList.Count - 1) ? (AnimationDataModel.DualDynamicAnimationCombinationDataList.Count - 1) : AnimationDataIndex;
		AnimationCombinationData animationData = AnimationDataModel.DualDynamicAnimationCombinationDataList [AnimationDataIndex];

		int Animation1Type = GetAnimationTypeValue (animationData.AnimationType1);
		int Animation2Type = GetAnimationTypeValue (animationData.AnimationType2);

		Bouncer1.Activate (Animation1Type, animationData.Varient1, animationData.MinPositionValue1, animationData.MaxPositionValue1);
		Bouncer2.Activate (Animation2Type, animationData.Varient2, animationData.MinPositionValue2, animationData.MaxPositionValue2);
	}


	int GetAnimationTypeValue(AnimationType animationType)
	{
		// Returns 0 when no entry matches the requested type. If several entries match, the first
		// one in list order wins.
		int AnimationTypeValue = 0;

		foreach (AnimationData data in this.SingleDynamicAnimationDataModel.DynamicAnimationDataList) {
			if (data.AnimationType == animationType) {
				AnimationTypeValue = data.AnimationTypeValue;
				break;
			}
		}

		return AnimationTypeValue;
	}

	void OnGUI ()
	{
		// OnGUI can run several times per frame, but GUILayout.Button returns true only for the
		// click itself, so each click runs one test.
		if (GUILayout.Button ("Test Dual Animation")) {
			TestAnimation ();
		}
	}
}
