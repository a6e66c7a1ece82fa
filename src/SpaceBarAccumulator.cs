/*
 * Adds the seconds the space bar is held to an accumulator, falling back to one on the same
 * object.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class SpaceBarAccumulator : MonoBehaviour
{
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
        if (Keyboard.current.spaceKey.isPressed)
        {
            accumulator.Add(Time.deltaTime);
        }
    }
}
