/*
 * Plays a bubble exit animation at the bubble's x, with y pinned, driven by activate and
 * deactivate triggers.
 */
using UnityEngine;

public class BubbleExitAnimation : MonoBehaviour
{
	#region PublicVariables

		public Animator CurrentAnimator;
		public bool IsActive;

	#endregion PublicVariables

	#region PublicMethods

		public void DeActivate()
		{
			this.CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
		}

		public void Actiavte(Vector2 position)
		{
			// Only x comes from the input, and y is always -3.75.
			this.transform.position = new Vector2(position.x, -3.75f);
			this.CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());
		}

	#endregion PublicMethods
}
