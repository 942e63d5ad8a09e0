using UnityEngine;

public class PlayTask : MonoBehaviour
{
    // The cat brought the ball back.
    public void GotBackBall()
    {
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
