/*
 * Slides this player along x toward targetX at speed. Once hit detection is on, it sends the ball
 * back through BallLauncher.Launch when a ball heading its way comes within reach. RestartGame
 * puts this player at its start point and sets the ball up for a serve. It then turns hit
 * detection on for every controller and launches.
 */
using UnityEngine;

public class TennisPlayController : MonoBehaviour
{
    public float targetX;
    public Transform targetStartPosition;
    public bool startHitDetect;
    public float speed = 2.5f;
    public float reach = 1;
    public float serveHeight = 1.5f;
    BallLauncher launcher;

    void Start()
    {
        launcher = FindObjectOfType<BallLauncher>();
    }

    void Update()
    {
        Vector3 pos = transform.position;
        pos.x = Mathf.MoveTowards(pos.x, targetX, speed * Time.deltaTime);
        transform.position = pos;
        if (!startHitDetect || !launcher.ball.gameObject.activeSelf)
            return;
        // The NPC returns balls flying toward mom (TowardMom already flipped to false), the player the others.
        bool incoming = launcher.TowardMom != IsNPC();
        Vector3 ball = launcher.ball.position;
        // Height is ignored: only the x and z distance is compared with reach.
        if (incoming && Vector2.Distance(new Vector2(ball.x, ball.z), new Vector2(pos.x, pos.z)) < reach)
            launcher.Launch(name);
    }

    bool IsNPC()
    {
        return launcher.tennisGameManager.NPC_Controller == this;
    }

    public void RestartGame()
    {
        transform.position = targetStartPosition.position;
        targetX = transform.position.x;
        launcher.ball.gameObject.SetActive(true);
        launcher.ball.position = transform.position + Vector3.up * serveHeight;
        launcher.ball.velocity = Vector3.zero;
        launcher.TowardMom = !IsNPC();
        foreach (TennisPlayController controller in FindObjectsOfType<TennisPlayController>())
            controller.startHitDetect = true;
        launcher.Launch(name);
    }
}
