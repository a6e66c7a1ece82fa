/*
 * Inspector button that poses an animator outside play mode: it sets the speed, jumps to the named
 * state if one is given, then steps the animator once.
 */
using NaughtyAttributes;
using UnityEngine;

public class ApplyAnimationInEditor : MonoBehaviour
{
    public Animator animator;
    public string stateName;
    public float speed = 1;
    public float deltaTime = .001f;

    [Button()]
    public void Apply()
    {
        animator.speed = speed;
        
        if (stateName != null && stateName != "")
        {
            animator.Play(stateName, -1);
        }
        
        animator.Update(deltaTime);
    }
}
