/*
 * Pools blast particle effects. Each play takes a free effect or instantiates a new child, moves
 * it to the position and plays it with the break sound. An effect is returned to the free list 1.5
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BubbleBlastEffectController : MonoBehaviour 
{
	#region PublicVariables

		public ParticleSystem BubbleBlastEffect;

	#endregion PublicVariables

	#region PrivateVariables

		/// <summary>
		/// Free holds finished effects ready for reuse, and Active keeps playing effects in the
		/// order they started.
		/// </summary>
		private List<ParticleSystem> BubbleBlastEffectFreeList;
		private List<ParticleSystem> BubbleBlastEffectActiveList;

	#endregion PrivateVariables

	#region UnityMethods

		void Awake()
		{
			this.BubbleBlastEffectFreeList = new List<ParticleSystem>();
			this.BubbleBlastEffectActiveList = new List<ParticleSystem>();
		}

	#endregion UnityMethods

	#region PublicMethods

		public void PlayBubbleBlastEffect(Vector2 position)
		{
			ParticleSystem BubbleEffect = this.GetNewBubbleBlastEffect();
			BubbleEffect.transform.position = position;
			BubbleEffect.Play();

			if(AudioPlayerController.Instance != null)
			{
				AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleBreak, 0.0f);
			}
			StartCoroutine(EffectEnd());
		}

	#endregion PublicMethods

	#region PrivateMethods

		IEnumerator EffectEnd()
		{
			yield return new WaitForSeconds(1.5f);

			// Returns the oldest active effect, not necessarily the one this coroutine started.
			// Each play waits the same 1.5 s, so the first effect started is the first one due.
			if(this.BubbleBlastEffectActiveList.Count > 0)
			{
				ParticleSystem BubbleEffect = this.BubbleBlastEffectActiveList[0];
				this.BubbleBlastEffectFreeList.Add(BubbleEffect);
				this.BubbleBlastEffectActiveList.RemoveAt(0);
			}
		}

		ParticleSystem GetNewBubbleBlastEffect()
		{
			ParticleSystem BubbleEffect = null;

			// An empty pool grows by one instance, and instances are never destroyed here.
			if(this.BubbleBlastEffectFreeList.Count == 0)
			{
				BubbleEffect = Instantiate(this.BubbleBlastEffect);
				BubbleEffect.transform.parent = this.transform;
			}
			else
			{
				BubbleEffect = this.BubbleBlastEffectFreeList[0];
				this.BubbleBlastEffectFreeList.RemoveAt(0);
			}

			this.BubbleBlastEffectActiveList.Add(BubbleEffect);
			return BubbleEffect;
		}

	#endregion PrivateMethods
}
