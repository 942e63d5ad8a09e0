/*
 * Moves the player each frame from cross-platform axes unless isBusy is set. It faces the player
 * along the input and feeds its strength to the motion parameter; ToggleRun switches the speed and
 * the run button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour
{
    public bool isBusy;
    public bool isRun;
    public float walkSpeed = 2f;
    public float runSpeed = 5f;
    Animator animator;
    CharacterController controller;

    void Start()
    {
        animator = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
        PauseMapCanvas.Player = transform;
    }

    void Update()
    {
        if (isBusy)
            return;
        Vector3 move = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal"), 0, CrossPlatformInputManager.GetAxis("Vertical"));
        // Diagonal input such as (1, 0, 1), with length 1.41, is cut to length 1 so it is not
        // faster; smaller analog input keeps its size.
        if (move.magnitude > 1)
            move.Normalize();
        // For example, walking at 2 units per second at 60 frames per second gives a step of about
        // 0.033.
        Vector3 step = move * (isRun ? runSpeed : walkSpeed) * Time.deltaTime;
        // With the controller disabled, the player does not move but still turns and animates.
        if (controller.enabled)
            controller.Move(step);
        // Facing changes only on nonzero input, so the last direction is kept when the stick is
        // released.
        if (move != Vector3.zero)
            transform.forward = move;
        animator.SetFloat("motion", move.magnitude);
    }

    public void ToggleRun()
    {
        isRun = !isRun;
        // The sprite shows the new state: runSprite while running, walkSprite otherwise.
        SingletonForScripts<References>.Instance.runButton.GetComponent<Image>().sprite = isRun ? SingletonForScripts<References>.Instance.runSprite : SingletonForScripts<References>.Instance.walkSprite;
    }
}
