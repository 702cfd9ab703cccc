/*
 * Trigger object whose Activate and DeActivate have empty bodies.
 */
using UnityEngine;

public class BubbleSplitter : TriggerObject
{
    public void Activate()
    {

    }
    public override void DeActivate()
    {
            
    }
}
