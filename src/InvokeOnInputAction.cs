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
                inputAction.action.started += ctx => InvokeIfAllowed();
                break;
            case Type.Canceled:
                inputAction.action.canceled += ctx => InvokeIfAllowed();
                break;
            case Type.Performed:
                inputAction.action.performed += ctx => InvokeIfAllowed();
                break;
        }
    }
}
