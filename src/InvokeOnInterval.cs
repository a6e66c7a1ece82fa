/*
 * Fires every interval seconds. Any time past each tick is dropped when the timer resets.
 */
using UnityEngine;

public class InvokeOnInterval : Invoker
{
    public float interval;
    private float _waited;

    void Start()
    {
        _waited = 0;
    }

    void Update()
    {
        _waited += Time.deltaTime;
        if (_waited > interval)
        {
            InvokeIfAllowed();
            _waited = 0;
        }
    }
}
