/*
 * Pulls both hands toward their target transforms during the Animator's IK pass. weight sets how
 * strongly they are pulled, and isActiveIK switches the pull on or off.
 */
using UnityEngine;

public class CharacterIK : MonoBehaviour
{
    public bool isActiveIK;
    public Transform Hand_Target_L;
    public Transform Hand_Target_R;
    public int LevelNo;
    public float weight = 1;
    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Unity calls this only for Animator layers that have the IK pass enabled.
    /// </summary>
    void OnAnimatorIK(int layerIndex)
    {
        SetGoal(AvatarIKGoal.LeftHand, Hand_Target_L);
        SetGoal(AvatarIKGoal.RightHand, Hand_Target_R);
    }

    void SetGoal(AvatarIKGoal goal, Transform target)
    {
        // An inactive IK or a missing target gives weight 0, so the animation keeps that hand.
        // With weight 0.5, the hand lands halfway between the animated pose and the target.
        float w = isActiveIK && target ? weight : 0;
        animator.SetIKPositionWeight(goal, w);
        animator.SetIKRotationWeight(goal, w);
        // At weight 0 the goal is still set but has no effect.
        if (target)
        {
            animator.SetIKPosition(goal, target.position);
            animator.SetIKRotation(goal, target.rotation);
        }
    }
}
