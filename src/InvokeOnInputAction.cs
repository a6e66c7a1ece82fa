/*
 * Enables an input action and calls the invoker on the chosen phase: started, canceled or
 * performed.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InvokeOnInputAction : Invoker
{
    public enum Type { Started, Canceled, Performed }

    public Type type;

    public InputActionReference inputAction;

    private void OnEnable()
    {
        inputAction.action.Enable();
        switch (type)
        {
            case Type.Started:
                inputAction.action.started += OnAction;
                break;
            case Type.Canceled:
                inputAction.action.canceled += OnAction;
                break;
            case Type.Performed:
                inputAction.action.performed += OnAction;
                break;
        }
    }

    private void OnDisable()
    {
        // All three handlers are removed whatever the type. Removing a handler that was never
        // added does nothing in C#, so changing the type while enabled still unsubscribes cleanly.
        inputAction.action.started -= OnAction;
        inputAction.action.canceled -= OnAction;
        inputAction.action.performed -= OnAction;
    }

    private void OnAction(InputAction.CallbackContext ctx) => InvokeIfAllowed();
}
