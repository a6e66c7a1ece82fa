/*
 * Keeps a running float total that other components add to.
 */
using UnityEngine;

public class Accumulator : MonoBehaviour
{
    public float level;
    
    void Start()
    {
        
    }

    public void Add(float amount)
    {
        level += amount;
    }
}
