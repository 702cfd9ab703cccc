/*
 * A moving bouncer: activation sets the animator's type and variant, places the parent at a random
 * x between the bounds with y 0, and fires the activate trigger.
 */
using UnityEngine;

public class BubbleDynamicBouncer : CollisionObject
{
	public Animator CurrentAnimator;

	public void Activate(int animTypeValue, int animVarientValue, float minBoundryValue, float maxBoundryValue)
	{
		this.CurrentAnimator.SetInteger("AnimationType", animTypeValue);
		this.CurrentAnimator.SetInteger("AnimationVarient", animVarientValue);
		float Boundery = Random.Range(minBoundryValue, maxBoundryValue);
		Vector2 Position = new Vector2(Boundery, 0.0f);
		// The parent is moved, not this object: bounds -2 and 2 might give (1.3, 0).
		this.gameObject.transform.parent.position = Position;
		this.CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());
	}

	public override void DeActivate()
	{
		base.DeActivate();
		this.CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
	}
}
