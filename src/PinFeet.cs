/*
 * When ikActive is set, pins the feet to target transforms during the animator's IK pass. When it
 * isn't, foot IK is switched off.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class PinFeet : MonoBehaviour {
    /// <summary>
    /// Protected, so derived classes can reach the cached animator.
    /// </summary>
    protected Animator animator;

    public bool ikActive = false;
    public Transform rightFootObj = null;
    public Transform leftFootObj = null;

    /// <summary>
    /// Caches the Animator, which RequireComponent makes sure is present.
    /// </summary>
    void Start () 
    {
        animator = GetComponent<Animator>();
    }
    
    //a callback for calculating IK
    void OnAnimatorIK()
    {
        // Skipped until Start has cached the animator.
        if(animator)
        {
            // only enable foot IK if requested
            if (ikActive)
            {
                // Each foot is handled on its own, so either target can be left empty. Weight 1
                // makes the foot match the target's position and rotation fully.
                if(rightFootObj != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.RightFoot,1);
                    animator.SetIKRotationWeight(AvatarIKGoal.RightFoot,1);

                    animator.SetIKPosition(AvatarIKGoal.RightFoot,rightFootObj.position);
                    animator.SetIKRotation(AvatarIKGoal.RightFoot,rightFootObj.rotation);
                }

                if(leftFootObj != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot,1);
                    animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot,1);

                    animator.SetIKPosition(AvatarIKGoal.LeftFoot,leftFootObj.position);
                    animator.SetIKRotation(AvatarIKGoal.LeftFoot,leftFootObj.rotation);
                }
            }
            else
            {
                // set the weight to 0 so that the IK won't actually do anything
                animator.SetIKPositionWeight(AvatarIKGoal.RightFoot,0);
                animator.SetIKRotationWeight(AvatarIKGoal.RightFoot,0);

                animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot,0);
                animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot,0);
            }
        }
    }
}
