using UnityEngine;

public class BubbleSlackController : MonoBehaviour {

	public SwipeEffectController SwipeEffectController;		//Reference to Slack Effect
	public Animator SlackAnimatorController;				//Reference to Slack Animation
	public TimmerIndicator SlackTimmerIndicator;			//Reference to timer

	public CountIndicator SlackCountIndicator;				//Reference to slack count

	[Range(0f, 1f)]
	public float SlackValue;								//Value to show current slack intactness

	/// <summary>
	/// While true, Update drives Time.timeScale to SlackValue every frame.
	/// </summary>
	public bool IsActive;									//Show if slack is active

	public void StartBubbleSlack() {

		// Guard prevents a second activation from spending another slack charge while one is
		// running.
		if (IsActive == true) {
			return;
		}

		//Activate
		if (GamePlayMode.CurrentGamePlayMode == PlayMode.UserPlay && GameSlackCount.GetCurrentGameSlackCount() > 0) {

			IsActive = true;

			GameSlackCount.DecrementGameSlackCount ();

			SlackAnimatorController.SetTrigger (AnimationStatus.Activate.ToString());

			SlackTimmerIndicator.Activate ();

			SlackCountIndicator.Activate ();

			this.SwipeEffectController.PlayEffect ();

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleSlack, 0f);
			}
		}

		//Activate timeless slack, for shop demo play
		if (GamePlayMode.CurrentGamePlayMode == PlayMode.ShopDemoPlay) {

			IsActive = true;

			SlackAnimatorController.SetTrigger (AnimationStatus.Activate.ToString());

			this.SwipeEffectController.PlayEffect ();

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleSlack, 0f);
			}
		}
	}

	/// <summary>
	/// Clearing IsActive lets Update put Time.timeScale back to 1.
	/// </summary>
	public void StopBubbleSlack() {

		IsActive = false;

		//Deactivate
		if (GamePlayMode.CurrentGamePlayMode == PlayMode.UserPlay) {
			
			SlackTimmerIndicator.DeActivate ();
			SlackAnimatorController.SetTrigger (AnimationStatus.DeActivate.ToString());

			SlackCountIndicator.DeActivate ();

		}

		//Deactivate timeless slack, for shop demo play
		if (GamePlayMode.CurrentGamePlayMode == PlayMode.ShopDemoPlay) {

			SlackTimmerIndicator.DeActivate ();
			SlackAnimatorController.SetTrigger (AnimationStatus.DeActivate.ToString());

		}
	}

	public void Initalise(){

	}

	/// <summary>
	/// Time.timeScale is global, so this slows every scaled animation, physics step and
	/// WaitForSeconds in the scene; 0.5 halves game speed.
	/// </summary>
	void  Update () {

		if (IsActive == false) {
			Time.timeScale = 1f;
			return;
		}

		Time.timeScale = SlackValue;
	}
}
