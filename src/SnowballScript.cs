/*
 * Controls a thrown snowball. Start arms its trigger after a delay: 1 s if the object's name
 * contains "Player", otherwise 3.5 s. On contact it decides by object names whether it hit the
 * player or a boy, and ignores contacts while it is still parented.
 */
using UnityEngine;

public class SnowballScript : MonoBehaviour
{
    public GameObject particle;
    bool isCollided;
    void Start()
    {
        if (gameObject.name.Contains("Player"))
            Invoke("Ball", 1);
        else
            Invoke("Ball", 3.5f);

    }

    void Ball()
    {
        // Only spawned copies whose names contain "Clone" get an active collider.
        if (gameObject.name.Contains("Clone"))
            GetComponent<SphereCollider>().enabled = true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (transform.parent != null)
            return;
        // A ball does not hit its own thrower: player balls skip SnowPlayer and boy balls skip
        // boys. Either hit hides the mesh, shows the particle and destroys the ball 2 s later.
        if (other.gameObject.name == "SnowPlayer" && !gameObject.name.Contains("Player"))
        {
            GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().SnowballHit();
            GetComponent<MeshRenderer>().enabled = false;
            particle.SetActive(true);
            Destroy(gameObject, 2);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("Hit");
            SoundManager.Instance.PlaySound(GameManager.SoundState.SNOWBALLHIT);
        }
        else if (other.gameObject.name.Contains("Boy") && !gameObject.name.Contains("Boy"))
        {
            other.GetComponent<SnowBallFight>().SnowballHit();
            GetComponent<MeshRenderer>().enabled = false;
            particle.SetActive(true);
            Destroy(gameObject, 2);
            SoundManager.Instance.PlaySound(GameManager.SoundState.SNOWBALLHIT);
        }
        else if (other.gameObject.name.Contains("Noman"))
        {
            Destroy(gameObject);
        }

    }
    void OnDestroy()
    {
        // This runs for every destroyed ball. It marks the last ball as missed once the player has
        // no snowballs left while enemies remain.
        if (FindObjectOfType<PlayerSnowBall>() && FindObjectOfType<PlayerSnowBall>().snowballLeft <= 0 && FindObjectOfType<PlayerSnowBall>().enemy > 0)
        {
            FindObjectOfType<PlayerSnowBall>().LastBallMissed = true;
        }
    }
}
