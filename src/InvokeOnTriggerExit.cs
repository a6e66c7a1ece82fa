/*
 * Fires the action when any collider leaves this object's trigger.
 */
using UnityEngine;

public class InvokeOnTriggerExit : Invoker
{
    private void OnTriggerExit(Collider other)
    {
        InvokeIfAllowed();
    }
}
