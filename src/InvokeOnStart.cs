/*
 * Fires the action once in Start, before this object's first Update.
 */
using UnityEngine;

public class InvokeOnStart : Invoker
{
    void Start()
    {
        InvokeIfAllowed();
    }
}
