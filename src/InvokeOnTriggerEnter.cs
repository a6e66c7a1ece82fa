/*
 * Fires the action when any collider enters this object's trigger.
 */
using UnityEngine;

public class InvokeOnTriggerEnter : Invoker
{
    private void OnTriggerEnter(Collider other)
    {
        InvokeIfAllowed();
    }
}
