/*
 * A breakable floor. Outside the tutorial, a bubble hitting it shows particles and plays a sound.
 * The collider then turns off and the floor hides, and after ReChargingDelay it respawns and
 * becomes solid again. In the tutorial, collisions only play the sound. Activate and DeActivate
 * cancel any pending recharge.
 */
using System.Collections;
using UnityEngine;

public class Floor : MonoBehaviour 
{
	#region PublicVariables

		public GameObject FloorObject;
		public GameObject ParticleEffect;
		public Animator CurrentAnimator;

		[Range(0.0f, 10.0f)]
		public float ReChargingDelay = 10.0f;

	#endregion PublicVariables

	#region PublicMethods

		public void Activate()
		{
			StopAllCoroutines();
			this.EnableCollider();
			this.CurrentAnimator.SetTrigger("Refresh");
		}

		public void DeActivate()
		{
			StopAllCoroutines();
			this.DisableCollider();
		}

		public void Show()
		{
			this.CurrentAnimator.SetTrigger("Refresh");
		}

	#endregion PublicMethods

	#region PrivateMethods

		void OnCollisionEnter2D(Collision2D otherObject)
		{
			// In the tutorial any collision plays the sound, but the floor never breaks.
			if(GamePlayMode.CurrentGamePlayMode == PlayMode.Tutorial)
			{
				if(AudioPlayerController.Instance != null)
				{
					AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.WoodBreak, 0.0f);
				}
				return;
			}

			// Outside the tutorial, only bubbles break the floor.
			if(otherObject.transform.GetComponent<Bubble>())
			{
				this.ParticleEffect.SetActive(true);

				if(AudioPlayerController.Instance != null)
				{
					AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.WoodBreak, 0.0f);
				}

				StopAllCoroutines();
				// Stopping first means a second hit while the floor is still solid restarts the
				// timing, rather than running two recharges.
				StartCoroutine(ActivateFloor());
			}
		}

	#endregion PrivateMethods

	#region HelperMethods

		void EnableCollider()
		{
			this.GetComponent<BoxCollider2D>().enabled = true;
		}

		void DisableCollider()
		{
			this.GetComponent<BoxCollider2D>().enabled = false;
		}

		IEnumerator ActivateFloor()
		{
			// The collider stays on for 0.01 s after the hit, then turns off.
			yield return new WaitForSeconds(0.01f);
			this.DisableCollider();
			this.CurrentAnimator.SetTrigger("Hide");
			yield return new WaitForSeconds(this.ReChargingDelay);
			this.ParticleEffect.SetActive(false);
			this.CurrentAnimator.SetTrigger("Spawn");
			// The collider returns 0.5 s after the spawn trigger. With the default 10 s delay, the
			// floor is solid again about 10.51 s after the hit.
			yield return new WaitForSeconds(0.5f);
			this.EnableCollider();
		}

	#endregion HelperMethods
}
