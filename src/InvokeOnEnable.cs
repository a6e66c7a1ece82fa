/*
 * Fires the action whenever this component or its object is enabled.
 */
using UnityEngine;

public class InvokeOnEnable : Invoker
{
    private void OnEnable()
    {
        InvokeIfAllowed();
    }
}
