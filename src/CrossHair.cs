/*
 * Each frame, moves a crosshair to the mouse position clamped to the camera's visible world
 * rectangle, and plays a shoot animation on a left click.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour
{
	[Range(0.0f, 25.0f)]
	public float CrosshairSpeed = 15.0f;
	public Animator CurrentAnimator;
	private Vector3 CurrentPos;

	void Update() 
	{
		CurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Zeroed so the crosshair sits on the 2D plane instead of at the camera's depth.
		CurrentPos.z = 0.0f;

		//bound the x pos
		if(CurrentPos.x < Camera.main.ScreenToWorldPoint(Vector3.zero).x)
		{
			CurrentPos = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, CurrentPos.y, CurrentPos.z);
		}
		if(CurrentPos.x > Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x)
		{
			CurrentPos = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x, CurrentPos.y, CurrentPos.z);
		}

		//bound the y pos
		if(CurrentPos.y < Camera.main.ScreenToWorldPoint(Vector3.zero).y)
		{
			CurrentPos = new Vector3(CurrentPos.x, Camera.main.ScreenToWorldPoint(Vector3.zero).y, CurrentPos.z);
		}
		if(CurrentPos.y > Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y)
		{
			CurrentPos = new Vector3(CurrentPos.x, Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y, CurrentPos.z);
		}

		this.transform.position = CurrentPos;

		if(Input.GetMouseButtonDown(0))
		{
			CurrentAnimator.SetTrigger("Shoot");
		}
	}
}
