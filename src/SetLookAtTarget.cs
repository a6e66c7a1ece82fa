/*
 * During the IK pass, and only while active with a target set, turns the animator to look at the
 * target with the given weight.
 */
using UnityEngine;

public class SetLookAtTarget : MonoBehaviour
{
    public Animator animator;

    public bool isActive = true;

    public Transform target;
    public float weight = 1f;

    private void Start()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
    }

    private void OnAnimatorIK()
    {
        if (!isActive) return;

        if (target != null)
        {
            animator.SetLookAtPosition(target.position);
            animator.SetLookAtWeight(weight);
        }
    }
}
