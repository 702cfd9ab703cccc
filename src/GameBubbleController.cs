/*
 * Runs a bubble round. It pools Bubble instances, starts each round with one Tripple bubble, and
 * handles the static Bubble.BubbleBlast and Bubble.BubbleExit events. A blast either removes the
 * bubble and awards life, slack, wiper or score, or splits it by retyping the parent and spawning
 * children with mirrored bounce velocities. An exit costs life. When no bubble is left, a
 * coroutine spawns a Slack or Wipper bubble after one second; when life reaches zero, the round
 * stops and GameOverEvent is raised. The slack and wiper buttons go through their controllers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameBubbleController : MonoBehaviour {

	/// <summary>
	/// Raised at the end of every blast handling, for any bubble type and trigger.
	/// </summary>
	public event EventHandler<EventArgs> BubbleBlastEvent;

	private void OnBubbleBlast(EventArgs args)
	{
		if (BubbleBlastEvent != null) {
			BubbleBlastEvent(this, args);
		}
	}

	/// <summary>
	/// Raised after an exit that leaves life above zero, after the slack button starts slack, and
	/// after a wipe.
	/// </summary>
	public event EventHandler<EventArgs> RefreshUIEvent;

	private void OnRefreshUIEvent(EventArgs args){

		if (RefreshUIEvent != null) {
			RefreshUIEvent(this, args);
		}
	}

	//Raised when life is 0
	public event EventHandler<EventArgs> GameOverEvent;

	/// <summary>
	/// Called only from the exit listener, once life has dropped to zero or below while Playing.
	/// </summary>
	private void OnGameOverEvent(EventArgs args)
	{
		if (GameOverEvent != null) {
			GameOverEvent (this, args);
		}
	}

	[Header("Common")]
	public Bubble BubbleRef;								//Reference to bubble prefab
	public BubbleExitAnimationController BubbleExitAnimationController;		//Reference to blast animator
	public BubbleBlastEffectController BubbleBlastEffectController;			//Reference of blast effect
	public BubbleShootController BubbleShootController;						//Reference of shooting controller
	public BubbleSlackController BubbleSlackController;						//Reference of slack controller
	public BubbleWiperController BubbleWiperController;						//Reference of wiper controller

	/// <summary>
	/// Bounds for the random bounce speeds of split pieces: x is drawn from the Right pair and y
	/// from the Up pair.
	/// </summary>
	[Header("Parameter")]
	[Range(0f, 10f)]
	public float BounceRightMin;
	[Range(0f, 10f)]
	public float BounceRightMax;
	[Range(0f, 10f)]
	public float BounceUpMin;
	[Range(0f, 10f)]
	public float BounceUpMax;

	/// <summary>
	/// Every bubble ever created. GetNewBubble reuses inactive entries, and nothing is removed.
	/// </summary>
	private List<Bubble> BubbleList;									//List to store bubble after Instantiating

	private void Awake(){

		BubbleList = new List<Bubble> ();

		// These events are static, so each subscription here must be paired with the unsubscribe
		// in OnDestroy; otherwise a destroyed controller would keep receiving blasts and exits.
		Bubble.BubbleBlast += BubbleBlastEventListener; 		//Assigning Force Blast Event To Global
		Bubble.BubbleExit += BubbleExitEventListener;

	}

	private void OnDestroy(){

		Bubble.BubbleBlast -= BubbleBlastEventListener;
		Bubble.BubbleExit -= BubbleExitEventListener;

	}

	//When game is started for first game
	public void StartSpawning(){

		// A pending restart is cancelled and leftover bubbles are deactivated first, so repeated
		// calls start from an empty screen.
		StopAllCoroutines ();
		ClearAllBubbles ();

		//Initalise game parameters
		this.BubbleSlackController.Initalise();

		this.BubbleShootController.StartInteraction ();

		this.BubbleExitAnimationController.FreeAllActiveBubbleExitAnimation ();

		//Initasliaing with tripple type
		Bubble bubble = GetNewBubble ();
		// Every round begins with one Tripple bubble at (0, 5).
		bubble.Actiavte (BubbleType.Tripple, new Vector2 (0f, 5f));

	}

	public void StopSpawning(){
		// Input is also stopped, so no shooter spawns after the round ends.
		StopAllCoroutines ();
		ClearAllBubbles ();

		this.BubbleShootController.StopInteraction ();

		this.BubbleExitAnimationController.FreeAllActiveBubbleExitAnimation ();
	}

	//Called after first game, Game over to restart
	IEnumerator ReStartSpawning() {

		// Waits one second of scaled time. Both callers stop slack before starting this, so the
		// slack controller returns the time scale to 1.
		yield return new WaitForSeconds (1f);

		// Integer Random.Range excludes the max, so choice is 0 or 1 with equal odds, giving Slack
		// or Wipper.
		int choice = UnityEngine.Random.Range (0, 2);
		BubbleType targetBubbleType = choice == 0 ? BubbleType.Slack : BubbleType.Wipper;

		// Float Range includes both ends. The bubble appears at height 7, with x in [-5, 5] and a
		// purely horizontal start velocity.
		float xPos = UnityEngine.Random.Range (-5f, 5f);
		float xVel = UnityEngine.Random.Range (-5f, 5f);

		SpawnNewBubble (targetBubbleType, new Vector2(xPos,7f), new Vector2(xVel, 0f));

	}

	//spawn a new bubble
	public void SpawnNewBubble(BubbleType bubbleType, Vector3 position, Vector2 velocity) {

		Bubble bubble = GetNewBubble ();
		bubble.Actiavte (bubbleType, position, velocity); 	//Activate bubble with effect shoot in to bounce position
	}

	//Method to clear all bubbles
	private void ClearAllBubbles(){

		// Deactivates every pooled bubble, whether it is active or not.
		foreach (Bubble bubble in BubbleList) {
			bubble.DeActivate ();
		}
	}

	private Bubble GetNewBubble() {

		Bubble newBubble = null;

		// The first inactive bubble is reused; otherwise a new instance is created under this
		// object and added to the pool.
		foreach (Bubble bubble in BubbleList) {

			if (bubble.IsActive == false) {
				newBubble = bubble;
				break;
			}
		}

		if (newBubble == null) {
			newBubble = Instantiate (BubbleRef);
			newBubble.transform.parent = this.transform;
			BubbleList.Add (newBubble);
		}
		return newBubble;
	}


	//Remove bubble
	public void RemoveBubble(Bubble bubble) {

		bubble.DeActivate ();
	}

	//Method to spawn new single bubble when all the bubble have vanished
	//Called  in this.BubbleExitEventListener, after each bubble exits
	private void MaintainChainBubbble() {

		// Only while Playing; when no active bubble is left it stops slack and schedules one restart,
		// cancelling any earlier restart so two cannot stack.
		if (GameStatus.CurrentGameStatus == Status.Playing) {

			// Callers deactivate the bubble through RemoveBubble before calling this, so the scan
			// sees the state after that removal.
			bool AnyBubbleFound = false;
			foreach (Bubble bubble in BubbleList) {

				if (bubble.IsActive) {
					AnyBubbleFound = true;
					break;
				}

			}

			if (AnyBubbleFound == false) {

				StopSlack ();
				StopAllCoroutines ();
				StartCoroutine (ReStartSpawning ());
			}
		}
	}


	//BubbleBlast Event Listener
	protected void BubbleBlastEventListener(object sender, BubbleBlastEventArgs eventArgs) {

		// The sender is cast directly, so a sender that is not a Bubble would throw
		// InvalidCastException.
		Bubble parentBubble = (Bubble)sender;

		BubbleType targetBubbleType;

		Vector2 child1Velocity = Vector2.zero;
		Vector2 child2Velocity = Vector2.zero;
		Vector2 child3Velocity = Vector2.zero;

		float xBouncePos, yBouncePos;

		// Life, Slack and Wipper share one pattern. A shooter hit removes the bubble and adds one
		// to its own counter; a splitter hit turns it into a Single moving left. A Single splits
		// into two Singles, while Double and Tripple split on any trigger.
		switch (parentBubble.CurrentBubbleType) {
		case BubbleType.Life:

			//Collided with Shooter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleShooter) {

				RemoveBubble (parentBubble);
				GameLifeCount.IncrementGameLifeCount (1);
		
				//Play blast effect
				this.BubbleBlastEffectController.PlayBubbleBlastEffect(parentBubble.transform.position);


				// Checks for an empty screen after the removal, so the chain can restart.
				MaintainChainBubbble ();

			}

			//Collided with Bubble Splitter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleSplitter) {
				// Both ranges include their ends. Negating x sends the bubble up and to the left,
				// since the Up bounds are not negative.
				xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
				yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);

				child1Velocity = new Vector2 (xBouncePos * -1f, yBouncePos);
				child2Velocity = new Vector2 (xBouncePos * 1f, yBouncePos);

				//Action
				parentBubble.ChangeVelocity (child1Velocity);
				parentBubble.ChangeBubble (BubbleType.Single);
			}
			break;

		case BubbleType.Slack:


			//Collided with Shooter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleShooter) {

				RemoveBubble (parentBubble);

				GameSlackCount.IncrementGameSlackCount (1);

				this.BubbleBlastEffectController.PlayBubbleBlastEffect(parentBubble.transform.position);

				MaintainChainBubbble ();
			}

			//Collided with Bubble Splitter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleSplitter) {
				xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
				yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);

				child1Velocity = new Vector2 (xBouncePos * -1f, yBouncePos);
				child2Velocity = new Vector2 (xBouncePos * 1f, yBouncePos);

				//Action
				parentBubble.ChangeVelocity (child1Velocity);
				parentBubble.ChangeBubble (BubbleType.Single);
			}

			break;

		case BubbleType.Wipper:

			//Collided with Shooter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleShooter) {

				RemoveBubble (parentBubble);

				GameWiperCount.IncrementGameWiperCount (1);
				this.BubbleBlastEffectController.PlayBubbleBlastEffect(parentBubble.transform.position);

				MaintainChainBubbble ();
			}

			//Collided with Bubble Splitter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleSplitter) {
				xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
				yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);

				child1Velocity = new Vector2 (xBouncePos * -1f, yBouncePos);
				child2Velocity = new Vector2 (xBouncePos * 1f, yBouncePos);

				//Action
				parentBubble.ChangeVelocity (child1Velocity);
				parentBubble.ChangeBubble (BubbleType.Single);
			}

			break;
		case BubbleType.Single:

			//Collided with Shooter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleShooter) {
				//Action
				RemoveBubble (parentBubble);

				// Of the shooter pops, only a Single adds score and blast count; Life, Slack and
				// Wipper add to their counters instead.
				GameScore.IncrementCurrentScore (BubbleType.Single);
				BubbleBlastCount.IncrementBubbleBlastCount (BubbleType.Single);

				this.BubbleBlastEffectController.PlayBubbleBlastEffect(parentBubble.transform.position);

				MaintainChainBubbble ();
			}

			//Collided with Bubble Splitter
			if (eventArgs.TriggerObjectType == TriggerObjectType.BubbleSplitter) {

				xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
				yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);

				child1Velocity = new Vector2 (xBouncePos * -1f, yBouncePos);
				child2Velocity = new Vector2 (xBouncePos * 1f, yBouncePos);

				// The parent keeps moving left, and a new Single spawns at its position moving
				// right. For example, x 3 and y 6 give (-3, 6) and (3, 6).
				parentBubble.ChangeVelocity (child1Velocity);
				SpawnNewBubble(BubbleType.Single,parentBubble.transform.position, child2Velocity);

			}

			break;
		case BubbleType.Double:

			//Action
			xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
			yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);
			// When direction is 0, the parent goes left and the new Single goes right; when it is
			// 1, the reverse.
			int direction = UnityEngine.Random.Range (0, 2);

			child1Velocity = new Vector2 (xBouncePos, yBouncePos);
			child2Velocity = new Vector2 (xBouncePos, yBouncePos);

			child1Velocity.x = direction == 0 ? child1Velocity.x * -1f : child1Velocity.x * 1f;
			child2Velocity.x = direction == 0 ? child2Velocity.x * 1f : child2Velocity.x * -1f;

			int random1 = UnityEngine.Random.Range (0,100);
			// random1 runs from 0 to 99. Values 51–99 (49 of them) make the parent a Slack, 21–50
			// (30) a Wipper, and 0–20 (21) a Life.
			targetBubbleType = random1 > 50 ? BubbleType.Slack : random1 > 20 ? BubbleType.Wipper : BubbleType.Life;

			//Childs
			parentBubble.ChangeBubble (targetBubbleType);

			parentBubble.ChangeVelocity (child1Velocity);
			SpawnNewBubble (BubbleType.Single, parentBubble.transform.position, child2Velocity);

			GameScore.IncrementCurrentScore (BubbleType.Double);
			BubbleBlastCount.IncrementBubbleBlastCount (BubbleType.Double);

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleBreak, 0f);
			}

			break;
		case BubbleType.Tripple:

			//Action
			xBouncePos = UnityEngine.Random.Range (BounceRightMin, BounceRightMax);
			yBouncePos = UnityEngine.Random.Range (BounceUpMin, BounceUpMax);
			// Direction 0, 1 or 2 picks which piece goes straight up (x multiplied by 0): child 3,
			// child 2 or child 1 respectively. The other two move in opposite directions.
			direction = UnityEngine.Random.Range (0, 3);

			child1Velocity = new Vector2 (xBouncePos, yBouncePos);
			child2Velocity = new Vector2 (xBouncePos, yBouncePos);
			child3Velocity = new Vector2 (xBouncePos, yBouncePos);

			child1Velocity.x = direction == 0 ? child1Velocity.x * -1f : direction == 1 ? child1Velocity.x * 1f : child1Velocity.x * 0f;
			child2Velocity.x = direction == 0 ? child2Velocity.x *  1f : direction == 1 ? child2Velocity.x * 0f : child2Velocity.x * -1f;
			child3Velocity.x = direction == 0 ? child3Velocity.x * 0f : direction == 1 ? child3Velocity.x * -1f : child3Velocity.x * 1f;

			int random2 = UnityEngine.Random.Range (0,100);
			// Same odds as the Double case with the first two outcomes swapped: 51–99 gives
			// Wipper, 21–50 Slack, and 0–20 Life.
			targetBubbleType = random2 > 50 ? BubbleType.Wipper : random2 > 20 ? BubbleType.Slack : BubbleType.Life;

			//Parent
			parentBubble.ChangeBubble (targetBubbleType);
			parentBubble.ChangeVelocity (child1Velocity);

			//other child
			BubbleType targetBubbleType1 = BubbleType.Single;

			// The third child starts as Single, and each later check can overwrite an earlier one.
			// Low slack gives Tripple for random3 from 11 to 49 (39 of 50); low wiper gives Double
			// only when random4 is 22; low life resets to Single only when random5 is 33. For
			// example, a default of 5 sets a threshold of 3.0, so a count of 3 or fewer qualifies.
			if (GameSlackCount.GetDefaultGameSlackCount() * 0.6f >= GameSlackCount.GetCurrentGameSlackCount()) {
				int random3 = UnityEngine.Random.Range(0,50);
				targetBubbleType1 = random3 >= 11 ? BubbleType.Tripple :  targetBubbleType1;
			}

			if (GameWiperCount.GetDefaultGameWiperCount() * 0.6f >= GameWiperCount.GetCurrentGameWiperCount()) {
				int random4 = UnityEngine.Random.Range(0,50);
				targetBubbleType1 = random4 == 22 ? BubbleType.Double :  targetBubbleType1;
			}

			if (GameLifeCount.GetDefaultGameLifeCount() * 0.6f >= GameLifeCount.GetCurrentGameLifeCount()) {
				int random5 = UnityEngine.Random.Range(0,50);
				targetBubbleType1 = random5 == 33 ? BubbleType.Single :  targetBubbleType1;
			}

			// The second child is always a Single; only the third takes the chosen type.
			SpawnNewBubble (BubbleType.Single, parentBubble.transform.position, child2Velocity);
			SpawnNewBubble (targetBubbleType1, parentBubble.transform.position, child3Velocity);

			GameScore.IncrementCurrentScore (BubbleType.Tripple);
			BubbleBlastCount.IncrementBubbleBlastCount (BubbleType.Tripple);

			if (AudioPlayerController.Instance != null) {
				AudioPlayerController.Instance.PlayAudioClip (AudioClipRef.BubbleBreak, 0f);
			}

			break;
		}

		//Raise event for UI refreshment
		OnBubbleBlast (new EventArgs ());
	}


	//BubbleExit Event Listener
	protected void BubbleExitEventListener(object sender, EventArgs args) {

		// The bubble is deactivated first. Life is then reduced according to its type, and the
		// exit animation plays at its position.
		Bubble bubble = (Bubble)sender;
		RemoveBubble (bubble);

		GameLifeCount.DecrementGameLifeCount (bubble.CurrentBubbleType);

		this.BubbleExitAnimationController.PlayBubbleExitAnimation(bubble.transform.position);

		// Both checks read the life count after the decrement, so exactly one branch runs while in
		// Playing.
		if (GameLifeCount.GetCurrentGameLifeCount () > 0 && GameStatus.CurrentGameStatus == Status.Playing) {

			//Spawn special bubble when no bubble inside the screen

			MaintainChainBubbble ();

			//Raise event for UI refreshment
			OnRefreshUIEvent (new EventArgs());
		} 

		//Raised when life is 0
		if (GameLifeCount.GetCurrentGameLifeCount () <= 0 && GameStatus.CurrentGameStatus == Status.Playing) {

			// Slack is stopped so the time scale returns to normal. Spawning and input then stop
			// before listeners hear game over.
			StopSlack ();
			StopSpawning ();

			OnGameOverEvent (new EventArgs());
		}
	}

	//Calls when slack button is clicked
	public void SlackButtonClicked(){

		// Ignored while slack runs, so repeated clicks do not restart it. StartBubbleSlack checks
		// the mode and the remaining count itself.
		if (this.BubbleSlackController.IsActive == false) {
			this.BubbleSlackController.StartBubbleSlack ();
			OnRefreshUIEvent (new EventArgs ());
		}
	}

	//Stop Slack
	public void StopSlack(){
		this.BubbleSlackController.StopBubbleSlack ();
	}

	//Calls when wipper button is clicked
	public void WipperButtonClicked(){

		//Activating wiper and clear current screen bubble
		this.BubbleWiperController.StartBubbleWipper ();

		//wipe all bubble
		foreach (Bubble bubble in BubbleList) {

			// Each active bubble is deactivated with a blast effect at its position, without going
			// through the blast or exit listeners.
			if (bubble.IsActive) {
				bubble.DeActivate ();
				this.BubbleBlastEffectController.PlayBubbleBlastEffect(bubble.transform.position);
			}
		}

		StopSlack ();

		// Any pending restart is cancelled and a fresh one is scheduled, so the screen refills
		// after one second.
		StopAllCoroutines ();
		StartCoroutine (ReStartSpawning ());
		OnRefreshUIEvent (new EventArgs ());

	}
}
