/*
 * Plays a sit-in-car move by driving the hips and scale directly from the progress of the
 * animator's current state. SitInCar resolves the references, sets the door_open parameter and
 * turns on LateUpdate, which lerps the hips from P1 to P2 and shrinks the object toward
 * targetScale. EndSit invokes the callback that SitInCar stored.
 */
using System;
using UnityEngine;

public class CUSTOMIK : MonoBehaviour
{
    [HideInInspector]
    public bool sitInCar=true;
    public bool useDirection = true;
    public Transform SpineTransform;
    public Transform P1;
    public Transform P2;
    public Animator _animator;
    public Transform LookDirection;

    float time;
    bool enableIK;
    public Action onComplete;
    public float targetScale = 0.7f;
    /// <summary>
    /// Scene objects are looked up by name only when P1 or P2 is unassigned, and LookDirection is
    /// set only together with P2.
    /// </summary>
    void init()
    {
        _animator = GetComponent<Animator>();
        SpineTransform = _animator.GetBoneTransform(HumanBodyBones.Hips).transform;
        if (P1 == null)
        {
            P1 = GameObject.Find("CarOutPos").transform;
        }
        if (P2 == null)
        {
            P2 = GameObject.Find("carInPos").transform;
            LookDirection = P2;
        }
    }

    [ContextMenu("Sit in car")]
    public void SitInCar(Action onComplete)
    {
        init();
        _animator.SetBool("door_open", sitInCar);
        enableIK = true;
        this.onComplete = onComplete;
    }

    private void LateUpdate()
    {
        if (enableIK)
        {
            // Vector3.Lerp clamps t to 0..1, so once normalizedTime passes 1 the pose holds at P2
            // and targetScale. Running in LateUpdate lets these writes follow the animator's pose
            // for the frame.
            time = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * targetScale, time);
            SpineTransform.transform.position = Vector3.Lerp(P1.transform.position, P2.transform.position, time);
            transform.CopyTransform(LookDirection);
        }    
    }

    private void StartSit()
    {
        
    }

    private void EndSit()
    {
        // Throws if SitInCar has not stored a callback first.
        onComplete();
    }

}
