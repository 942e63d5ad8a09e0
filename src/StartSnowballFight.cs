/*
 * Trigger that starts the snowball fight when the Player-tagged object enters. It swaps walk and
 * run for the duck and throw buttons, advances the objective, and places the player at this
 * trigger's position and angles. It then starts the fight for the player and all three boys, and
 * shows the duck and throw tutorials.
 */
using UnityEngine;

public class StartSnowballFight : MonoBehaviour
{
    public SnowBallFight boy1, boy2, boy3;
    public PlayerSnowBall player;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            References.Instance.walkButton.GetComponent<ETCButton>().UpAction();
            References.Instance.ShowHideButton(ButtonType.walk, false);
            References.Instance.ShowHideButton(ButtonType.run, false);
            References.Instance.ShowHideButton(ButtonType.duck, true);
            References.Instance.ShowHideButton(ButtonType.throwBall, true);
            ObjectiveManager.Instance.NextObjective();
            FindObjectOfType<LevelTargets>().DisableTarget();
            // Turning off this trigger box keeps the setup from running a second time.
            GetComponent<BoxCollider>().enabled = false;
            // Turns off every BoxCollider on the player, which stops its box-based contacts during
            // the fight.
            BoxCollider[] cols = GameObject.FindWithTag("Player").GetComponents<BoxCollider>();
            foreach (var col in cols)
                col.enabled = false;
            Debug.Log(GameObject.FindWithTag("Player").GetComponent<InteractionManager>());
            GameObject.FindWithTag("Player").GetComponent<InteractionManager>().SnowballPointer.SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            GameObject.FindWithTag("Player").transform.position = transform.position;
            GameObject.FindWithTag("Player").transform.localEulerAngles = transform.localEulerAngles;
            // Sets the animator's motion parameter to 0 so the player does not keep playing the
            // walk or run animation while placed at the fight spot.
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
            player.enabled = true;
            GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().StartPlayerFight();
            boy1.StartFight();
            boy2.StartFight();
            boy3.StartFight();
            enabled = false;
            TutorialManager.Instance.ShowOrHide(_tutorial.duckTutorial, true);
            TutorialManager.Instance.ShowOrHide(_tutorial.throwBallTutorial, true);
        }
    }
}
