/*
 * Runs a tennis match between the player and an NPC. Start moves the traffic spawner away and, 1 s
 * later, DisableITS turns off traffic and crowds, then resets both scores. StartGamePlay runs a
 * countdown before the NPC serves. Each ball that leaves the court awards a point, checks for a
 * winner and starts a new rally unless the game has ended. The scores are static, so every
 * instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TennisGameManager : MonoBehaviour
{
  public BallLauncher launcher;
  public Text countText;
  public Text PlayerScore_Text;
  public Text NPCScore_Text;
  public GameObject ReStartPanel;
  public GameObject StartPanel;
  public GameObject PlayUI;
  public TennisPlayController NPC_Controller, Player_Controller;
  public Text WinnerNext;
  public static int PlayerScore, NPCScore;
  bool isGameEnd;
  int count;
  public Transform PlayerPosition;
  Canvas UICanvas;
  bool isPlayerWin;
  public GameObject tennisUI;
  void Start()
  {
    // Vector3.right * 5000 moves the spawner to (5000, 0, 0) right away, before DisableITS runs.
    FindObjectOfType<ITSCarSpawnerController>().transform.position = Vector3.right * 5000;
    Invoke("DisableITS", 1);
    isPlayerWin = false;
    FindObjectOfType<PlayerController>().transform.position = PlayerPosition.position;
    UICanvas = References.Instance.GamePlayUI.GetComponentInParent<Canvas>();
    isGameEnd = false;
    References.Instance.GamePlayUI.transform.GetComponentInParent<Canvas>().enabled = true;
    PlayerScore = NPCScore = 0;
    FindObjectOfType<SoundManager>().GetComponent<AudioSource>().volume = 0.2f;
  }

  void DisableITS()
  {
    GameObject iTSManager = GameObject.Find("iTSManager");
    if(iTSManager)
    {
      iTSManager.SetActive(false);
    }
    ITSCarSpawnerController iTSCarSpawnerController = FindObjectOfType<ITSCarSpawnerController>();
    if(iTSCarSpawnerController)
    {
      iTSCarSpawnerController.gameObject.SetActive(false);
    }
    PopulationManager populationManager = FindObjectOfType<PopulationManager>();
    if(populationManager)
    {
      populationManager.gameObject.SetActive(false);
    }
    NPCPopulation[] nPCPopulations = FindObjectsOfType<NPCPopulation>();
    for (int i = 0; i < nPCPopulations.Length; i++)
    {
      nPCPopulations[i].CancelInvoke();
      nPCPopulations[i].gameObject.SetActive(false);
    }
  }

  void Update()
  {
    // Keeps the gameplay canvas hidden: whenever anything enables it, the next frame turns it off
    // again.
    if (UICanvas.enabled)
    {
      UICanvas.enabled = false;
    }
  }

  public void StartGamePlay()
  {
    count = 3;
    StartCount();
    isGameEnd = false;
    PlayUI.SetActive(false);
    StartPanel.SetActive(false);
    ReStartPanel.SetActive(false);
    countText.gameObject.SetActive(true);
    NPC_Controller.targetX = NPC_Controller.targetStartPosition.position.x;
    Player_Controller.targetX = Player_Controller.targetStartPosition.position.x;
  }

  public void RestartGame()
  {
    NPCScore = 0;
    PlayerScore = 0;
    NPCScore_Text.text = NPCScore + string.Empty;
    PlayerScore_Text.text = PlayerScore + string.Empty;
    isGameEnd = false;
    StartGamePlay();
    GAManager.Instance.LogDesignEvent("GamePlay:RestartTennis");
  }

  public void PauseGame()
  {
    FindObjectOfType<MenuManager>().OnButtonPress("Pause");
  }

  public void Continue()
  {
    tennisUI.SetActive(false);
    // Reports whether the player won to the quest system after the tennis UI closes.
    FindObjectOfType<QuestSystem>().TaskComplete(isPlayerWin);
  }

  /// <summary>
  /// Starting from count 3, it shows "3", "2", "1" and "0" one second apart, and when count drops
  /// to -1 it shows the play UI and the NPC restarts play.
  /// </summary>
  void StartCount()
  {
    countText.text = string.Empty + count;
    count--;
    if (count >= 0)
    {
      Invoke("StartCount", 1);
    }
    else
    {
      PlayUI.SetActive(true);
      countText.gameObject.SetActive(false);
      NPC_Controller.RestartGame();
    }
  }

  void UpdateScore()
  {
    // The point goes to the player when launcher.TowardMom is false at the moment the ball leaves
    // the court, and to the NPC otherwise.
    if (!launcher.TowardMom)
    {
      PlayerScore++;
    }
    else
    {
      NPCScore++;
    }
    TennisPlayController[] controllers = FindObjectsOfType<TennisPlayController>();
    foreach (TennisPlayController controller in controllers)
    {
      controller.startHitDetect = false;
    }
    // A side needs at least 6 points and a 2-point lead: 6-4 wins, 6-5 plays on and 7-5 wins.
    if (PlayerScore >= 6 && PlayerScore - NPCScore >= 2)
    {
      isGameEnd = true;
      WinnerNext.text = "You Win";
      ReStartPanel.SetActive(true);
      StartPanel.SetActive(false);
      PlayUI.SetActive(false);
      isPlayerWin = true;
    }
    else if (NPCScore >= 6 && NPCScore - PlayerScore >= 2)
    {
      isGameEnd = true;
      WinnerNext.text = "You Lose";
      isPlayerWin = false;
      ReStartPanel.SetActive(true);
      StartPanel.SetActive(false);
      PlayUI.SetActive(false);
    }
    NPCScore_Text.text = NPCScore + string.Empty;
    PlayerScore_Text.text = PlayerScore + string.Empty;
  }

  public void OnBallCollideWithWall()
  {
    UpdateScore();
    if (!isGameEnd)
    {
      // Starts a new countdown only if the game has not ended. Otherwise the restart panel shown
      // by UpdateScore stays up.
      StartGamePlay();
      NPC_Controller.targetX = NPC_Controller.targetStartPosition.position.x;
      Player_Controller.targetX = Player_Controller.targetStartPosition.position.x;
    }
  }
}
