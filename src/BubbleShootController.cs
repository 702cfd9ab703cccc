/*
 * Turns a left-button release into a shot. While StartInteraction has enabled it and the status is
 * Playing, Update places a pooled BubbleShooter at the cursor's world position and activates it.
 * StopInteraction turns input off. Shooters whose IsActive is false are reused; otherwise a new
 * one is instantiated and added to the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BubbleShootController : MonoBehaviour {

	public BubbleShooter BubbleShooterRef;

	private List<BubbleShooter> BubbleShooterList;
	private bool isActive;

	private Vector2 startPoint = Vector2.zero;
	private Vector2 endPoint = Vector2.zero;
	private Vector2 dragPoint = Vector2.zero;
	private float dragLength;

	private void Awake() {
		BubbleShooterList = new List<BubbleShooter> ();
	}

	public void StartInteraction() {
		isActive = true;
	}

	public void StopInteraction() {
		isActive = false;
	}

	/// <summary>
	/// Returns the first idle shooter, or a new instance. The new instance is not parented here;
	/// Update parents it to this object before positioning it.
	/// </summary>
	private BubbleShooter GeBubbleShooter() {

		BubbleShooter newBubbleShooter = null;

		foreach (BubbleShooter bubbleShooter in BubbleShooterList) {
			if (bubbleShooter.IsActive == false) {
				newBubbleShooter = bubbleShooter;
				break;
			}
		}

		if (newBubbleShooter == null) {
			newBubbleShooter = Instantiate (BubbleShooterRef);
			BubbleShooterList.Add (newBubbleShooter);
		}

		return newBubbleShooter;
	}

	void Update () {

		if (isActive == false) {
			return;
		}

		// Both press and release are checked against Playing, so a press made before play started
		// still lets a release spawn a shooter.
		if (Input.GetMouseButtonDown (0) && GameStatus.CurrentGameStatus == Status.Playing) {
			startPoint = Input.mousePosition;
		}

		if (Input.GetMouseButtonUp (0) && GameStatus.CurrentGameStatus == Status.Playing) {

			endPoint = Input.mousePosition;
			// startPoint holds the last press, so the drag spans press to release. For example, a
			// press at (100, 200) and a release at (130, 240) give (30, 40), with a length of 50.
			dragPoint = endPoint - startPoint;
			dragLength = dragPoint.magnitude;

			// The mouse position is converted through the main camera, and z is zeroed so the
			// shooter sits on the 2D play plane.
			Vector3 getPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			getPosition.z = 0f;

			BubbleShooter bubbleShooter = GeBubbleShooter ();

			bubbleShooter.transform.parent = this.transform;
			bubbleShooter.transform.position = getPosition;
			bubbleShooter.Activate ();
		}
	}
}
