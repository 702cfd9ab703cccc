/*
 * On Awake, snaps the object's x to the screen's left or right edge, or its y to the bottom edge,
 * in world space, then adds Offset.
 */
using UnityEngine;

public class ObjectAlignment : MonoBehaviour
{
	public AlignmentType Alignment;

	[Range(-10.0f, 10.0f)]
	public float Offset;

	void Awake ()
	{
	   Vector3 position = this.transform.position;

		switch(Alignment)
		{
			case AlignmentType.Left:
			{
				// Other axes keep their scene values. Left with Offset 0.5 puts the object half a
				// unit inside the left edge.
				position.x = Camera.main.ScreenToWorldPoint(Vector3.zero).x;
				position.x += Offset;
				break;
			}

			case AlignmentType.Right:
			{
				position.x = Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x;
				position.x += Offset;
				break;
			}

			case AlignmentType.Bottom:
			{
				position.y = Camera.main.ScreenToWorldPoint(Vector3.zero).y;
				position.y += Offset;
				break;
			}
		}

		this.transform.position = position;
	}
}
