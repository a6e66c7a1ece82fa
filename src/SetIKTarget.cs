/*
 * During the IK pass, drives one IK goal of an animator towards optional position and rotation
 * targets and a knee or elbow hint. It can also force that pass to run in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetIKTarget : MonoBehaviour
{
    public Animator animator;

    public bool isActive = true;

    public AvatarIKGoal goal;

    public Transform positionTarget;
    public Transform rotationTarget;
    public Transform positionHint;

    public float weight = 1f;
    public float hintWeight = 1f;
    public bool executeInEditMode;

    private void Start()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
    }

    private void Update()
    {
        if (executeInEditMode)
        {
            // Evaluating with zero time runs the animator, and so OnAnimatorIK, without moving the
            // animation forward.
            animator.Update(0);
        }
    }

    private void OnAnimatorIK(int layerIndex)
    {
        if (!isActive) return;
        
        if (positionTarget != null)
        {
            animator.SetIKPosition(goal, positionTarget.position);
            // The same weight is used for position and rotation. 0 keeps the animated pose, and 1
            // reaches the target fully.
            animator.SetIKPositionWeight(goal, weight);
        }

        if (rotationTarget != null)
        {
            animator.SetIKRotation(goal, rotationTarget.rotation);
            animator.SetIKRotationWeight(goal, weight);
        }
        
        
        if (positionHint != null)
        {
            // The hint has to match the goal's limb, so LeftFoot uses LeftKnee.
            AvatarIKHint hint = GetHintForGoal(goal);
            
            animator.SetIKHintPosition(hint, positionHint.position);
            animator.SetIKHintPositionWeight(hint, hintWeight);
        }
    }

    static AvatarIKHint GetHintForGoal(AvatarIKGoal goal)
    {
        switch (goal)
        {
            case AvatarIKGoal.LeftFoot:
                return AvatarIKHint.LeftKnee;
            case AvatarIKGoal.RightFoot:
                return AvatarIKHint.RightKnee;
            case AvatarIKGoal.LeftHand:
                return AvatarIKHint.LeftElbow;
            case AvatarIKGoal.RightHand:
                return AvatarIKHint.RightElbow;
            default:
                // Reached only for a value outside the four named goals.
                throw new System.Exception("Unknown goal: " + goal);
        }
    }
}
