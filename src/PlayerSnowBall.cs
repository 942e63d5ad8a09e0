/*
 * Runs the player's side of a snowball fight against every SnowBallFight in the scene.
 * StartPlayerFight must come first; until then, Update, throws and hits are ignored. The fight is
 * won when enemy reaches 0. It is lost when hits reach hitLimit, or when the last ball missed and
 * no player ball is still in the air. EndFight stops the boys' invoked throws and reports the
 * result to QuestSystem once.
 */
using System.Collections;
using UnityEngine;

public class PlayerSnowBall : MonoBehaviour
{
    public GameObject snowball;
    public int snowballLeft = 10;
    /// <summary>
    /// Set to the number of boys at the start; a win needs it to reach 0.
    /// </summary>
    public int enemy;
    public bool LastBallMissed;
    public int hitLimit = 5;
    public float holdTime = 0.5f;
    public float flightTime = 0.8f;
    SnowBallFight[] boys;
    /// <summary>
    /// Hits taken by the player in this fight, reset by StartPlayerFight.
    /// </summary>
    int hits;
    bool ducking;
    bool isFighting;

    public void StartPlayerFight()
    {
        boys = FindObjectsOfType<SnowBallFight>();
        enemy = boys.Length;
        hits = 0;
        LastBallMissed = false;
        isFighting = true;
    }

    void Update()
    {
        if (!isFighting)
            return;
        // A win is checked before a miss. The miss check looks for the ball name that Throw builds
        // from the "Player" owner, and GameObject.Find only sees active objects.
        if (enemy <= 0)
            EndFight(true);
        else if (LastBallMissed && !GameObject.Find("PlayerSnowball(Clone)"))
            EndFight(false);
    }

    public void ThrowBallPressed()
    {
        // The tutorial is hidden on every press, even when the throw is refused.
        TutorialManager.Instance.ShowOrHide(_tutorial.throwBallTutorial, false);
        // Ducking, running out of balls or not fighting blocks the throw; no ball is spent.
        if (!isFighting || ducking || snowballLeft <= 0)
            return;
        // The first boy not yet hit, in FindObjectsOfType order, becomes the target. If every boy
        // is hit, nothing is thrown.
        foreach (SnowBallFight boy in boys)
        {
            if (!boy.isHit)
            {
                snowballLeft--;
                // Aims one unit above the boy's position. A ball is spent the moment the throw
                // starts.
                StartCoroutine(Throw(snowball, "Player", boy.transform.position + Vector3.up, holdTime, flightTime));
                return;
            }
        }
    }

    public void DuckPressedDown()
    {
        TutorialManager.Instance.ShowOrHide(_tutorial.duckTutorial, false);
        // While ducking is true, ThrowBallPressed refuses to throw.
        ducking = true;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("Duck", true);
    }

    public void DuckPressedUp()
    {
        ducking = false;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("Duck", false);
    }

    public void SnowballHit()
    {
        if (!isFighting)
            return;
        hits++;
        // With hitLimit 5, the fifth hit ends the fight as a loss.
        if (hits >= hitLimit)
            EndFight(false);
    }

    void EndFight(bool won)
    {
        // Clearing the flag first stops Update and SnowballHit from ending the fight a second
        // time.
        isFighting = false;
        // CancelInvoke drops each boy's pending Invoke calls named Throw.
        foreach (SnowBallFight boy in boys)
            boy.CancelInvoke("Throw");
        FindObjectOfType<QuestSystem>().TaskComplete(won);
    }

    // A copy of the snowball rides in the thrower's hand for hold seconds, then flies to target in flight seconds.
    public static IEnumerator Throw(GameObject snowball, string owner, Vector3 target, float hold, float flight)
    {
        // The copy is made under the original's parent at its pose, so it rides in the hand during
        // the hold.
        GameObject ball = Instantiate(snowball, snowball.transform.position, snowball.transform.rotation, snowball.transform.parent);
        ball.name = owner + "Snowball(Clone)";
        ball.SetActive(true);
        Rigidbody rb = ball.GetComponent<Rigidbody>();
        // Kinematic during the hold so that physics does not move it off the hand.
        rb.isKinematic = true;
        yield return new WaitForSeconds(hold);
        // Detaching at release lets it fly in world space from its current position.
        ball.transform.SetParent(null);
        rb.isKinematic = false;
        rb.useGravity = true;
        // Solves p + vT + gT²/2 = target for v. With target 8 units ahead on level ground, T 0.8
        // and gravity −9.81, v is 10 forward and 3.92 up, and the height after 0.8 s is 3.14 −
        // 3.14 = 0.
        rb.velocity = (target - ball.transform.position) / flight - Physics.gravity * flight / 2;
        // The ball is removed two seconds after it should arrive.
        Destroy(ball, flight + 2);
    }
}
