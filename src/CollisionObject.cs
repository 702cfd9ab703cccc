using UnityEngine;


/// <summary>
/// Collision Object script is the base class to all the bouncers. Single, dynamic bouncer derive this script. They possess similar Enum to group them. On collison this script 
/// is used to identify the type of collision object.
/// </summary>
public class CollisionObject : MonoBehaviour 
{
	/// <summary>
	/// Read by Bubble on collision to choose how it reacts.
	/// </summary>
	public CollisionObjectType CollisionObjectType;

	/// <summary>
	/// Does nothing here; bouncers override it to also play their deactivate animation.
	/// </summary>
	public virtual void DeActivate()
	{
	}

}
