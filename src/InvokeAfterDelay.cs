/*
 * Once delay seconds have passed since enabling, it calls the invoker every frame.
 */
using UnityEngine;

public class InvokeAfterDelay : Invoker
{
    public float delay;
    private float _waited;

    private void OnEnable()
    {
        _waited = 0;
    }

    void Update()
    {
        _waited += Time.deltaTime;
        if (_waited > delay)
        {
            InvokeIfAllowed();
        }
    }
}
