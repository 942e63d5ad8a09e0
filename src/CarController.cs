/*
 * Drives a wheel-collider car from cross-platform virtual axes. Two seconds after Awake,
 * FixedUpdate makes the body dynamic. Each physics step then feeds steering to steering axles and
 * torque to motor axles, raises the torque by a gear bonus read from rpm, and syncs the wheel
 * visuals. Trigger hits decide the driving task: a cone marks the run as failed, and the stop
 * marker freezes the car and reports to whichever level manager is in the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput; 

/// <summary>
/// One axle's pair of wheels and whether it is driven or steered; it is serialized so the list can
/// be edited in the inspector.
/// </summary>
[Serializable]
public class AxleInfo
{
    public WheelInfo leftWheel;
    public WheelInfo rightWheel;
    public bool motor; // is this wheel attached to motor?
    public bool steering; // does this wheel apply steer angle?
}
/// <summary>
/// Pairs a physics wheel collider with the mesh that is spun to match it.
/// </summary>
[Serializable]
public class WheelInfo
{
    public WheelCollider collider;
    public Transform mesh;
}
public class CarController : MonoBehaviour {

    public List<AxleInfo> axleInfos; // the information about each individual axle
    public float maxMotorTorque; // maximum torque the motor can apply to wheel
    public float maxSteeringAngle; // maximum steer angle the wheel can have
    public float gear2nd, gear3rd, gear4th;
    public float brakeForce = 1000f;
    public Transform COM;
    private float motorTorque;
    private bool isDrvingTestFail=false;
    private bool once;
    private Rigidbody RB;
    /// <summary>
    /// Blocks FixedUpdate until EnableDrive runs two seconds after Awake.
    /// </summary>
    private bool enableCarDrive=false;
    private void Awake()
    {
        RB = GetComponent<Rigidbody>();
        motorTorque = maxMotorTorque;
        // Moves the rigidbody's center of mass to the COM marker's local position.
        GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
        Invoke("EnableDrive", 2f);
    }
    void EnableDrive()
    {
        enableCarDrive = true;
    }
    private void OnEnable()
    {
        // Zeroing both axes on enable keeps stale virtual input from moving the car as soon as it
        // is enabled.
        CrossPlatformInputManager.SetAxisZero("Vertical");
        CrossPlatformInputManager.SetAxisZero("Horizontal");
    }
    // finds the corresponding visual wheel
        // correctly applies the transform
    public void ApplyLocalPositionToVisuals(WheelCollider collider)
    {
        // A wheel collider with no child has no visual to move.
        if (collider.transform.childCount == 0)
        {
            return;
        }

        Transform visualWheel = collider.transform.GetChild(0);

        Vector3 position;
        Quaternion rotation;
        // Copies the collider's simulated world pose, including suspension travel, onto its first
        // child.
        collider.GetWorldPose(out position, out rotation);

        visualWheel.transform.position = position;
        visualWheel.transform.rotation = rotation;
        
    }
    void PlayCarSound()
    {
        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.CARENGINE);
    }
    public void FixedUpdate()
    {
        if(!enableCarDrive)
        {
            return;
        }
        float motor = 0f;
        bool brake =false;
        // First driving step only: the body turns non-kinematic here, and the engine sound starts
        // 2.5 seconds later.
        if (!once)
        {
            once = true;
            RB.isKinematic = false;
            Invoke("PlayCarSound", 2.5f);
        }
         // Uses the torque chosen by the previous step's gear check, multiplied by the vertical
         // axis and CarDriveUI.driveDirection.
         motor = motorTorque * CrossPlatformInputManager.GetAxis("Vertical")*CarDriveUI.driveDirection;
        
        foreach (AxleInfo axleInfo in axleInfos)
        {
            float steering = maxSteeringAngle * CrossPlatformInputManager.GetAxis("Horizontal");
           
                if (axleInfo.steering)
                {
                    axleInfo.leftWheel.collider.steerAngle = steering;
                    axleInfo.rightWheel.collider.steerAngle = steering;
                    axleInfo.leftWheel.mesh.localEulerAngles = new Vector3(axleInfo.leftWheel.mesh.localEulerAngles.x, (axleInfo.leftWheel.collider.steerAngle - axleInfo.leftWheel.mesh.localEulerAngles.z), axleInfo.leftWheel.mesh.localEulerAngles.z);
                    axleInfo.rightWheel.mesh.localEulerAngles = new Vector3(axleInfo.rightWheel.mesh.localEulerAngles.x, (axleInfo.rightWheel.collider.steerAngle - axleInfo.rightWheel.mesh.localEulerAngles.z), axleInfo.rightWheel.mesh.localEulerAngles.z);
                }
            
                if (axleInfo.motor)
                {
                    axleInfo.leftWheel.collider.motorTorque = motor;
                    axleInfo.rightWheel.collider.motorTorque = motor;
                }
            
                // The gear choice reads only each axle's left wheel. For example, 250 rpm gives
                // maxMotorTorque + gear3rd. At 100 rpm or below, motorTorque keeps whatever value
                // it last had.
                float rpm = axleInfo.leftWheel.collider.rpm;
                if (rpm > 300)
                {
                    motorTorque = maxMotorTorque + gear4th;
                }
                else if (rpm > 200)
                {
                    motorTorque = maxMotorTorque + gear3rd;
                }
                else if (rpm > 100)
                {
                    motorTorque = maxMotorTorque + gear2nd;
                }

                // Converts to revolutions per second, clamped to at least 2 before it is squared.
                rpm = rpm / 60;
                if (rpm < 2)
                {
                    rpm = 2;
                }

                axleInfo.leftWheel.collider.brakeTorque = brakeForce * 2 * (brake ? 1 : 0)*rpm *rpm;
                axleInfo.rightWheel.collider.brakeTorque = brakeForce * 2 * (brake ? 1 : 0)*rpm *rpm;

            
                ApplyLocalPositionToVisuals(axleInfo.leftWheel.collider);
                ApplyLocalPositionToVisuals(axleInfo.rightWheel.collider);
            
                // Spins the mesh by rpm/60 × 360 degrees per second. At 120 rpm and a 0.02 s step,
                // that is 14.4 degrees.
                axleInfo.leftWheel.mesh.Rotate(axleInfo.leftWheel.collider.rpm/60f*360f*Time.deltaTime,0f,0f);
                axleInfo.rightWheel.mesh.Rotate(axleInfo.rightWheel.collider.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
           
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // The stop marker ends the drive. The car is frozen and the marker's collider is disabled
        // so it cannot fire twice. Level7DriveCar takes precedence; otherwise Level18Manager fails
        // the test if any cone was hit earlier.
        if (other .gameObject.name.Contains("RoadM_Stop"))
        {
            transform.GetComponent<Rigidbody>().isKinematic = true;
            other.enabled = false;
            if(FindObjectOfType<Level7DriveCar>())
                FindObjectOfType<Level7DriveCar>().TaskComplete();
            else if(isDrvingTestFail)
                FindObjectOfType<Level18Manager>().TaskFail();
            else
                FindObjectOfType<Level18Manager>().TaskComplete();

           
        }
        else if (other.gameObject.name.Contains("RoadCone"))
        {
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.CARHIT);
            isDrvingTestFail = true;
        }
    }
    private void OnDestroy()
    {
        // Stops the looped engine sound when the car is destroyed.
        SingeltonBase<SoundManager>.Instance.StopLoopedSound();
    }
}
