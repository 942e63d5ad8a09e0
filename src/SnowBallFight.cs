/*
 * Once StartFight runs, throws a snowball at the object named SnowPlayer every throwRate seconds
 * after a random first delay; the first SnowballHit stops the throws and lowers that player's
 * enemy count, and later hits change nothing.
 */
using UnityEngine;

public class SnowBallFight : MonoBehaviour
{
    public GameObject snowball;
    public float throwRate = 5;
    public float holdTime = 3;
    public float flightTime = 0.8f;
    public bool isHit;

    public void StartFight()
    {
        InvokeRepeating("Throw", Random.Range(1f, throwRate), throwRate);
    }

    void Throw()
    {
        StartCoroutine(PlayerSnowBall.Throw(snowball, "Boy", GameObject.Find("SnowPlayer").transform.position, holdTime, flightTime));
    }

    public void SnowballHit()
    {
        if (isHit)
            return;
        isHit = true;
        CancelInvoke("Throw");
        GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().enemy--;
    }
}
