/*
 * Fires the action whenever this component or its object is disabled.
 */
using UnityEngine;

public class InvokeOnDisable : Invoker
{
    private void OnDisable()
    {
        InvokeIfAllowed();
    }
}
