/*
 * Base class for the Invoke components. InvokeIfAllowed fires action only the first time unless
 * canRepeatInvoke is set, and it appears as an inspector button.
 */
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.Events;

public class Invoker : MonoBehaviour
{
    public UnityEvent action;
    public bool canRepeatInvoke;

    private bool _invoked;

    [Button()]
    public void InvokeIfAllowed()
    {
        if (canRepeatInvoke || !_invoked)
        {
            action.Invoke();
            _invoked = true;
        }
    }
}
