/*
 * Adds the size of the move or look input, times frame time, to an accumulator, so full input held
 * for 2 seconds adds 2.
 */
using StarterAssets;
using UnityEngine;

public class InputAccumulator : MonoBehaviour
{
    public StarterAssetsInputs input;
    public bool useMove;
    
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
        float value = useMove ? input.move.magnitude : input.look.magnitude;
        accumulator.Add(Time.deltaTime * value);
    }
}
