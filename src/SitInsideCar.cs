/*
 * Moves the player into and out of a car. A door event with task "SitInSideTheCar" fires while the
 * static wantToSitInCar flag is true, and StartDoorIK records the animator state of the
 * InteractionManager's object, hides the gameplay UI and puts the player's left hand on the handle
 * with IK. When the door reports open, StartSitting swaps the animator, turns off the player's
 * colliders and has CUSTOMIK move the player from carOutPos to carInPos, and OnEndSit then hands
 * control to the car. OnExitFromCar runs the same steps in reverse after a sphere-cast finds free
 * space, and OnEndExit restores everything StartDoorIK and StartSitting saved.
 */
using UnityEngine;

public class SitInsideCar : MonoBehaviour
{
  public Transform handle_pos;

  public Transform DoorOpenPosition;

  public Transform cam_follow;

  CharacterIK characterIK;

  GameObject Player;

  Animator player_animator;

  public Transform carInPos, carOutPos;

  public RuntimeAnimatorController sitAnimator;

  private RuntimeAnimatorController OldAnimator;

  private Transform oldCamFollow;

  public float characterScaleInCar = 1;

  private DoorOpener doorOpener;

  public GameObject ArrowObject;

  /// <summary>
  /// Shared by every instance and reset in OnEnable. The door handlers act only while it is true,
  /// and OnDoorOpened clears it after sitting starts.
  /// </summary>
  public static bool wantToSitInCar = false;

  public bool wantToSittttt;
  int CurrentAnimationHashlayer1;
  int CurrentAnimationHashlayer0;
  InteractionManager manager;
  public string[] PlayerAnimatorStates;
  /// <summary>
  /// Sized in Start to match PlayerAnimatorStates, so index i holds the saved bool for the
  /// parameter named at index i.
  /// </summary>
  bool[] PlayerStatesValue;
  public Transform followerTargetPosition;
  public bool canExt;
  public float radious;
  public Transform targetPos;
  public float maxDistance;
  /// <summary>
  /// Looks up the InteractionManager lazily and caches it. While none exists, every access searches
  /// the scene again and returns null.
  /// </summary>
  InteractionManager ItManager
  {
    get
    {
      if (manager != null)
        return manager;
      manager = FindObjectOfType<InteractionManager>();
      return manager;
    }
  }

  private void OnEnable()
  {
    wantToSitInCar = false;
    DoorOpener.onDoorOpening += DoorOpener_onDoorOpening;
    DoorOpener.onDoorOpen += OnDoorOpened;
  }

  private void OnDisable()
  {
    DoorOpener.onDoorOpening -= DoorOpener_onDoorOpening;
    DoorOpener.onDoorOpen -= OnDoorOpened;
  }

  private void DoorOpener_onDoorOpening(string taskName, DoorOpener doorOpener)
  {
    // Both door events fire for any door and task, so only this task name, while the flag is set,
    // starts boarding.
    if(taskName == "SitInSideTheCar" && wantToSitInCar)
    {
      if(ArrowObject)
        ArrowObject.SetActive(false);
      // Keeps the door for later steps, because OnEndSit, OnExitFromCar and OnEndExit all call
      // Open or Close on this stored reference.
      this.doorOpener = doorOpener;
      StartDoorIK(doorOpener);
    }
  }

  void Start()
  {
    PlayerStatesValue = new bool[PlayerAnimatorStates.Length];
    manager = FindObjectOfType<InteractionManager>();
  }

  private void OnDoorOpened(bool isOpen, string taskName)
  {
    if (taskName == "SitInSideTheCar" && wantToSitInCar)
    {
      characterIK.isActiveIK = false;
      StartSitting();
      wantToSitInCar = false;
    }
  }

  public void StartDoorIK(DoorOpener doorOpener)
  {
    // Saves the current states of layers 1 and 0 and every listed bool while the held item is
    // hidden, so OnEndExit can restore the same pose.
    if (ItManager && ItManager.ToPickUp)
    {
      ItManager.ToPickUp.SetActive(false);
      Animator animator = ItManager.GetComponent<Animator>();
      CurrentAnimationHashlayer1 = animator.GetCurrentAnimatorStateInfo(1).fullPathHash;
      CurrentAnimationHashlayer0 = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
      for (int i = 0; i < PlayerAnimatorStates.Length; i++)
      {
        PlayerStatesValue[i] = animator.GetBool(PlayerAnimatorStates[i]);
      }
    }
    References.Instance.GamePlayUI.SetActive(false);
    Player = FindObjectOfType<PlayerController>().gameObject;
    Player.transform.CopyTransform(DoorOpenPosition);
    characterIK = Player.GetComponent<CharacterIK>();
    // Uses the parameter, which shadows the field, to turn off that door's collider during the
    // sequence.
    doorOpener.GetComponent<Collider>().enabled = false;
    characterIK.Hand_Target_L = handle_pos;
    characterIK.isActiveIK = true;
    GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
  }

  void StartSitting()
  {
    Player.transform.CopyTransform(DoorOpenPosition);
    // Keeps the player's own controller so OnEndExit can put it back after the sit animator is
    // removed.
    OldAnimator = Player.GetComponent<Animator>().runtimeAnimatorController;
    Player.GetComponent<Animator>().runtimeAnimatorController = sitAnimator;
    // Passing false turns the PlayerController, the CharacterController and every child collider
    // off.
    DisableCharacterColliders(false);
    // Reuses an existing CUSTOMIK or adds one, then sets it to move from outside (P1) to inside
    // (P2), facing carInPos and scaling to characterScaleInCar.
    CUSTOMIK customIK = Player.GetComponent<CUSTOMIK>();
    if (customIK == null)
    {
      customIK = Player.AddComponent<CUSTOMIK>();
    }
    customIK.P1 = carOutPos;
    customIK.P2 = carInPos;
    customIK.useDirection = true;
    customIK.targetScale = characterScaleInCar;
    customIK.sitInCar = true;
    customIK.LookDirection = carInPos;
    customIK.enabled = true;
    SmoothFollow smoothFollow = FindObjectOfType<SmoothFollow>();
    // Stores the camera's old target for OnEndExit, then makes the camera follow cam_follow while
    // the player is in the car.
    oldCamFollow = smoothFollow.target;
    smoothFollow.target = cam_follow;
    customIK.SitInCar(OnEndSit);
  }

  void OnEndSit()
  {
    // Lets the car body move under physics again. OnExitFromCar makes it kinematic before the
    // player gets out.
    GetComponentInParent<Rigidbody>().isKinematic = false;
    characterIK.Hand_Target_L = handle_pos;
    characterIK.isActiveIK = true;
    doorOpener.Close();
    UserPrefs.CurrentCarInPlayerUse = this;
    // Drops the height to 0, so a carInPos of (3, 1.2, 7) puts the player at (3, 0, 7).
    Player.transform.position = new Vector3(carInPos.position.x, 0, carInPos.position.z);
    // Parents the player to the car's parent so the player moves with the vehicle.
    Player.transform.SetParent(transform.parent);
    References.Instance.CarUI.SetActive(true);
    GetComponentInParent<TSSimpleCar>().enabled = true;
    // The start sound plays now, and about 1.3 s later PlayEngineSound turns on the car's
    // AudioSource.
    Invoke("PlayEngineSound", 1.3f);
    SoundManager.Instance.PlaySound(GameManager.SoundState.CARSTART);
    if (FindObjectOfType<TennisGameStart>())
    {
      FindObjectOfType<TennisGameStart>().OnEndSit();
    }
  }

  void PlayEngineSound()
  {
    GetComponentInParent<AudioSource>().enabled = true;
  }

  [ContextMenu("Exit From Car")]
  public void OnExitFromCar()
  {
    // Leaves the player inside if anything blocks the exit side. Otherwise it opens the door and
    // runs ExitFromCar 1.5 s later.
    if (CanExitFromCar())
    {
      doorOpener.Open();
      Invoke("ExitFromCar", 1.5f);
      References.Instance.CarUI.SetActive(false);
      GetComponentInParent<Rigidbody>().isKinematic = true;
    }
  }

  void ExitFromCar()
  {
    CUSTOMIK customIK = Player.GetComponent<CUSTOMIK>();
    if (customIK == null)
    {
      customIK = Player.AddComponent<CUSTOMIK>();
    }
    customIK.P1 = carInPos;
    customIK.P2 = carOutPos;
    customIK.targetScale = 1;
    customIK.sitInCar = false;
    // Clears onComplete before SitInCar so no callback from the sitting run is carried into the
    // exit.
    customIK.onComplete = null;
    customIK.useDirection = false;
    customIK.LookDirection = carInPos;
    customIK.enabled = true;
    customIK.SitInCar(OnEndExit);
    // Turns off driving and engine audio as soon as the exit motion starts.
    GetComponentInParent<TSSimpleCar>().enabled = false;
    GetComponentInParent<AudioSource>().enabled = false;
  }

  void OnEndExit()
  {
    doorOpener.Close();
    Player.GetComponent<CUSTOMIK>().enabled = false;
    Player.GetComponent<CharacterIK>().isActiveIK = false;
    // Undoes StartSitting in the opposite direction: animator, camera target, position at
    // carOutPos with height 0, unparenting and colliders.
    Player.GetComponent<Animator>().runtimeAnimatorController = OldAnimator;
    FindObjectOfType<SmoothFollow>().target = oldCamFollow;
    Player.transform.position = new Vector3(carOutPos.position.x, 0, carOutPos.position.z);
    Player.transform.parent = null;
    DisableCharacterColliders(true);
    Player.GetComponent<PlayerController>().isBusy = false;
    GetComponent<BoxCollider>().enabled = true;
    References.Instance.GamePlayUI.SetActive(true);
    if(ArrowObject)
      ArrowObject.SetActive(true);
    // Puts the held item back and replays the saved layer states and bools recorded in
    // StartDoorIK.
    if (ItManager && ItManager.ToPickUp)
    {
      ItManager.ToPickUp.SetActive(true);
      Animator animator = ItManager.GetComponent<Animator>();
      animator.Play(CurrentAnimationHashlayer1, 1);
      animator.Play(CurrentAnimationHashlayer0, 0);
      for (int i = 0; i < PlayerAnimatorStates.Length; i++)
      {
        animator.SetBool(PlayerAnimatorStates[i], PlayerStatesValue[i]);
      }
    }
    // TennisGameStart reads targetExitPosition inside its OnEndExit, so it is set before that
    // call.
    if (FindObjectOfType<TennisGameStart>())
    {
      FindObjectOfType<TennisGameStart>().targetExitPosition = followerTargetPosition.position;
      FindObjectOfType<TennisGameStart>().OnEndExit();
    }
  }

  /// <summary>
  /// The argument is the enabled state itself, so true turns the components on and false turns them
  /// off.
  /// </summary>
  void DisableCharacterColliders(bool isActive)
  {
    Player.GetComponent<PlayerController>().enabled = isActive;
    Player.GetComponent<CharacterController>().enabled = isActive;
    Collider[] cols = Player.transform.GetComponentsInChildren<Collider>();
    for (int i = 0; i < cols.Length; i++)
    {
      cols[i].enabled = isActive;
    }
  }

  bool CanExitFromCar()
  {
    // Casts from targetPos along the car's local right axis, which is the side the player steps
    // out on.
    Ray ray = new Ray(targetPos.position, transform.right);
    Debug.DrawRay(targetPos.position, ray.direction);
    // The mask covers layers 0, 1 and 4, and any hit within maxDistance blocks the exit.
    RaycastHit[] hits = Physics.SphereCastAll(ray, radious, maxDistance, 1 << 0 | 1 << 1 | 1 << 4);
    return hits.Length <= 0;
  }

  private void OnDrawGizmos()
  {
    Gizmos.DrawSphere(targetPos.position, radious);
  }
  Transform shape;
  /// <summary>
  /// Builds one collider-less cube, reused on later calls, sized like a capsule cast volume. With
  /// radius 0.5, p1 (0,0,0), p2 (0,2,0), dir (1,0,0) and distance 4, the scale is (1, 3, 5) and the
  /// position is (2, 1, 0).
  /// </summary>
  void RenderVolume(Vector3 p1, Vector3 p2, float radius, Vector3 dir, float distance)
  {
    if (!shape)
    {
      shape = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;
      Destroy(shape.GetComponent<Collider>());
    }
    Vector3 scale;
    float width = 2f * radius;
    scale.x = width;
    scale.y = Vector3.Distance(p2, p1) + width;
    scale.z = distance + width;
    shape.localScale = scale;
    shape.position = (p1 + p2 + dir.normalized * distance)/2;
    shape.rotation = Quaternion.LookRotation(dir, p2-p1);
    shape.GetComponent<Renderer>().enabled = true;
  }
}
