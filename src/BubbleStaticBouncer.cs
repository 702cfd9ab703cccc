/*
 * A fixed bouncer placed at a random x between the given bounds, at y 0, with animator triggers
 * for activation and deactivation.
 */
using UnityEngine;

public class BubbleStaticBouncer : CollisionObject
{
	#region PublicVariables

		public Animator CurrentAnimator;

	#endregion PublicVariables

	#region PublicMethods

		public void Activate(int animTypeValue, int animVarientValue, float minBoundryValue, float maxBoundryValue)
		{
			float Boundery = Random.Range(minBoundryValue, maxBoundryValue);
			Vector2 Position = new Vector2(Boundery, 0.0f);
			// Unlike the dynamic bouncer, this moves the object itself rather than its parent.
			this.gameObject.transform.position = Position;
			this.CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());
		}

		public override void DeActivate()
		{
			base.DeActivate();
			this.CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
		}

	#endregion PublicMethods
}
