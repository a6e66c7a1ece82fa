/*
 * Checks every frame and calls the invoker whenever the accumulator's level has reached limit. The
 * level is only read here.
 */
using UnityEngine;

public class InvokeOnAccumulator : Invoker
{
    public float limit = 1f;
    
    public Accumulator accumulator;
    
    void Start()
    {
        if (accumulator == null)
        {
            accumulator = GetComponent<Accumulator>();
        }
    }

    void Update()
    {
        Check();
    }

    void Check()
    {
        if (accumulator.level >= limit)
        {
            InvokeIfAllowed();
        }
    }
}
