/*
 * Launches the ball on an arc with a chosen apex height so that it lands on the target. Each
 * Launch first calls GetBallPosition, which alternates between the two sides of the court, draws a
 * gravity value and apex height at random, moves the target to one of three lanes, and records
 * that lane on the receiving side's controller. CalculateLaunchData then solves for the velocity
 * from ball, target, h and gravity, and writes Physics.gravity, which is global for every
 * rigidbody in the scene.
 */
using UnityEngine;

public class BallLauncher : MonoBehaviour
{
    public Rigidbody ball;
    public Transform target;
    public Vector3 npcGravityRange;
    public Vector3 playerGravityRange;

    public float h = 25;
    public float gravity = -18;
    public bool debugPath;
    public bool TowardMom = true;
    private Vector2 ZRange = new Vector2(-61.5f, -49.5f);
    private Vector2 XRange = new Vector2(79,83);
    private Vector2 heightRange = new Vector2(1.8f,2.5f);
    public TennisGameManager tennisGameManager;
    private string hitBy;

    private void Start()
    {
        // The ball stays put until the first Launch turns gravity on.
        ball.useGravity = false;
    }


    public void Launch(string name="")
    {
        hitBy = name;
        // This must run before CalculateLaunchData because it sets target, gravity and h, which
        // the velocity is solved from.
        GetBallPosition();
        
        Physics.gravity = Vector3.up * gravity;
        ball.useGravity = true;
        ball.velocity = CalculateLaunchData().initialVelocity;

        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.TennisHitSound);
    }

    /// <summary>
    /// Splits the flight into a rise to height h above the ball and a fall to the target. For
    /// example, gravity -18, h 2 and a level target give sqrt(4/18) + sqrt(4/18) ≈ 0.94 s, with an
    /// upward speed of sqrt(72) ≈ 8.49. Gravity must be negative and h at least displacementY, or a
    /// square root goes negative and the result is NaN.
    /// </summary>
    LaunchData CalculateLaunchData()
    {
        float displacementY = target.position.y - ball.position.y;
        Vector3 displacementXZ = new Vector3(target.position.x - ball.position.x, 0, target.position.z - ball.position.z);

        float timeToTarget = Mathf.Sqrt(-2 * h / gravity) + Mathf.Sqrt(2 * (displacementY - h) / gravity);

        Vector3 velocityY = Vector3.up * Mathf.Sqrt(-2 * gravity * h);
        Vector3 velocityXZ = displacementXZ / timeToTarget;

        // When gravity is negative, -Sign(gravity) is +1, so the vertical part points up.
        return new LaunchData(velocityXZ + velocityY * -Mathf.Sign(gravity), timeToTarget);
    }

    /// <summary>
    /// Samples 30 points of p = v·t + ½·g·t² over the computed flight time and draws green segments
    /// between them.
    /// </summary>
    void DrawPath()
    {

        LaunchData launchData = CalculateLaunchData();

        Vector3 previousDrawPoint = ball.position;
        int resolution = 30;

        for (int i = 1; i <= resolution; i++)
        {
            float simulationTime = i / (float)resolution * launchData.timeToTarget;
            Vector3 displacement = launchData.initialVelocity * simulationTime + Vector3.up * gravity * simulationTime * simulationTime / 2f;
            Vector3 drawPoint = ball.position + displacement;
            Debug.DrawLine(previousDrawPoint, drawPoint, Color.green);
            previousDrawPoint = drawPoint;
        }
    }
    void GetBallPosition()
    {
        //Set the height and Gravity according to Chance
        

        if (TowardMom)
        {
            TowardMom = false;
            getGravityPlayer();

            var sendTemp = new Vector3(0, 0, ZRange.y);
            // Random.Range(-1, 2) on ints yields -1, 0 or 1, so x is 79, 81 or 83.
            sendTemp.x = Random.Range(-1, 2) * 2 + 81;

            // For any gravity other than the first player value, the ball goes to a lane other
            // than the one the NPC is already heading to. A middle NPC gets 79 or 83, 79 gets 83,
            // and any other lane gets 79.
            if (gravity != playerGravityRange.x)
            {
                sendTemp.x = Random.Range(-1, 2) * 2 + 81;
                if (tennisGameManager.NPC_Controller.targetX == 81)
                {
                    while(sendTemp.x == tennisGameManager.NPC_Controller.targetX)
                    {
                        sendTemp.x = Random.Range(-1, 2) * 2 + 81;
                    }
                }else if(tennisGameManager.NPC_Controller.targetX == XRange.x)
                {
                    sendTemp.x = XRange.y;
                }
                else
                {
                    sendTemp.x = XRange.x;
                }
                h = heightRange.x;
            }
            else
            {
                h = Random.Range(heightRange.x, heightRange.y);               
            }
            // Turns the absolute height into a height above the ball, since CalculateLaunchData
            // measures h from the ball.
            h -= ball.transform.position.y;

            target.transform.position = sendTemp;
            tennisGameManager.NPC_Controller.targetX = sendTemp.x;

        }
        else
        {            
            TowardMom = true;
            getGravityNpc();
            if (gravity != npcGravityRange.x)
            {
                h = heightRange.x;
            }
            else
            {
                h = Random.Range(heightRange.x, heightRange.y);
            }

            var sendTemp = new Vector3(0,0,ZRange.x);
            sendTemp.x = Random.Range(-1, 2) * 2 + 81;
            
            target.transform.position = sendTemp;

            h = Random.Range(heightRange.x, heightRange.y);

            tennisGameManager.Player_Controller.targetX = sendTemp.x;

        }
    }

    private void getGravityPlayer()
    {
        // The integer range gives 0 to 14, so the x, y and z values come up 7, 5 and 3 times in
        // 15.
        int chance = Random.Range(0, 15);
        if (chance <= 6)
        {
            gravity = playerGravityRange.x;
        }
        else if (chance <= 11)
        {
            gravity = playerGravityRange.y;
        }
        else
        {
            gravity = playerGravityRange.z;
        }
    }

    private void getGravityNpc()
    {
        // Here the odds are 9, 5 and 1 in 15 for x, y and z.
        int chance = Random.Range(0, 15);
        if (chance <= 8)
        {
            gravity = npcGravityRange.x;
        }
        else if (chance <= 13)
        {
            gravity = npcGravityRange.y;
        }
        else
        {
            gravity = npcGravityRange.z;
        }
    }

    /// <summary>
    /// Holds what CalculateLaunchData returns: the start velocity, plus the flight time that
    /// DrawPath uses to bound its samples.
    /// </summary>
    readonly struct LaunchData
    {
        public readonly Vector3 initialVelocity;
        public readonly float timeToTarget;

        public LaunchData(Vector3 initialVelocity, float timeToTarget)
        {
            this.initialVelocity = initialVelocity;
            this.timeToTarget = timeToTarget;
        }
    }

}
