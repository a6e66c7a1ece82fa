/*
 * Disable turns off the assigned behaviour, for example from a UnityEvent.
 */
using UnityEngine;

public class DisableComponent : MonoBehaviour
{
    public MonoBehaviour component;

    public void Disable()
    {
        component.enabled = false;
    }
}
