/*
 * Base component carrying a trigger object type and a virtual DeActivate with an empty body.
 */
using UnityEngine;

public class TriggerObject : MonoBehaviour
{
    public TriggerObjectType TriggerObjectType;
    public virtual void DeActivate()
    {
        
    }
}
