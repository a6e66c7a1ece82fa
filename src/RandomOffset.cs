/*
 * At start, writes either a random value from 0 to 1 or the fixed val into the named animator
 * float, just once.
 */
using NaughtyAttributes;
using UnityEngine;

public class RandomOffset : MonoBehaviour
{
    public Animator animator;
    public string offsetParamName = "Offset";
    
    public bool random;
    /// <summary>
    /// Greyed out while random is ticked.
    /// </summary>
    [DisableIf("random")]
    public float val;
    
    void Start()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        if (random)
        {
            val = Random.value;
        }
        
        animator.SetFloat(offsetParamName, val);
    }
    
    void Update()
    {
    }
}
