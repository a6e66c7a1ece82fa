/*
 * Exposes a UnityEvent that fires whenever Do is called, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.Events;

[ExecuteInEditMode]
public class ButtonAction : MonoBehaviour
{
    public UnityEvent action;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Do()
    {
        action.Invoke();
    }
}
