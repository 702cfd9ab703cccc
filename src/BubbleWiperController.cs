/*
 * Starts the wiper power-up. In UserPlay it runs only if a wiper count remains: it spends one,
 * activates the count indicator, and plays the swipe effect and wiper sound. In ShopDemoPlay it
 * plays the effect and sound without spending a count.
 */
using UnityEngine;

public class BubbleWiperController : MonoBehaviour {

	public CountIndicator WipperCountIndicator;				//Reference to wipper count
	public SwipeEffectController SwipeEffectController;		//Reference to wipper effect

	public void StartBubbleWipper() {

		if (GamePlayMode.CurrentGamePlayMode == PlayMode.UserPlay && GameWiperCount.GetCurrentGameWiperCount() > 0) {

			GameWiperCount.DecrementGameWiperCount ();

			WipperCountIndicator.Activate ();

			this.SwipeEffectController.PlayEffect ();

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleWiper, 0f);
			}

		}

		//Activation for shop demo play
		if (GamePlayMode.CurrentGamePlayMode == PlayMode.ShopDemoPlay) {
			
			this.SwipeEffectController.PlayEffect ();

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleWiper, 0f);
			}

		}
	}
}
