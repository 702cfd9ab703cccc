/*
 * Plays pooled exit animations. PlayBubbleExitAnimation reuses an idle instance, or instantiates
 * one under this object, then activates it at the given position and plays the life sound if the
 * audio controller exists. FreeAllActiveBubbleExitAnimation deactivates every pooled instance.
 * Awake creates the list, so it must run before either public method.
 */
using UnityEngine;
using System.Collections.Generic;

public class BubbleExitAnimationController : MonoBehaviour {

	public BubbleExitAnimation BubbleExitAnimationRef;				//Reference to bubble exit animation prefab

	private List<BubbleExitAnimation> BubbleExitAnimationList;		//List to store bubble exit animation prefabs after instantiating

	private void Awake(){
		BubbleExitAnimationList = new List<BubbleExitAnimation> ();
	}

	public void PlayBubbleExitAnimation(Vector2 position){

		BubbleExitAnimation animation = GetNewBubbleExitAnimation ();
		animation.Actiavte (position);

		if (AudioPlayerController.Instance != null) {
			AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleLife, 0f);
		}
	}

	public void FreeAllActiveBubbleExitAnimation(){

		foreach (BubbleExitAnimation ani in BubbleExitAnimationList) {
			ani.DeActivate ();
		}
	}

	private BubbleExitAnimation GetNewBubbleExitAnimation()
	{
		BubbleExitAnimation spawnedExitAnimation = null;

		// The first instance whose IsActive is false is reused. The pool only grows, since this
		// class never removes entries.
		foreach (BubbleExitAnimation anim in BubbleExitAnimationList) {
			if (anim.IsActive == false) {
				spawnedExitAnimation = anim;
				break;
			}
		}

		if (spawnedExitAnimation == null) {
			spawnedExitAnimation = Instantiate (BubbleExitAnimationRef);
			spawnedExitAnimation.transform.parent = this.transform;
			BubbleExitAnimationList.Add (spawnedExitAnimation);
		}

		return spawnedExitAnimation;
	}
}
