/*
 * Turns UI button presses, identified by strings, into player actions and calls on level scripts.
 * ItManager is assigned only when QuestSystem raises onInitializeDone, and the "open" path and
 * every use path read it before then at their peril. UseButton inspects ItManager.ToUse in two
 * stages. First, a run of independent checks on names and levels executes; several can fire for
 * one object, and some return early. Then a single else-if chain runs only its first matching
 * branch. The homework and tennis flows pace their dialogs with Invoke timers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuItemInteraction : MonoBehaviour {

	public GameObject PianoUi;
	InteractionManager ItManager;

	/// <summary>
	/// Pairs with OnDisable. Otherwise the static event would keep calling OnStart on an instance
	/// that is disabled or destroyed.
	/// </summary>
	void OnEnable()
	{
		QuestSystem.onInitializeDone += OnStart;
	}

    void OnDisable()
    {
		QuestSystem.onInitializeDone -= OnStart;
    }

	void OnStart()
	{
		ItManager = FindObjectOfType<InteractionManager>();
	}
	/// <summary>
	/// _type is the string a button passes in, and it is matched case-sensitively. An unknown
	/// string falls through the switch and does nothing.
	/// </summary>
	public void OnButtonPress(string _type)
	{
		switch (_type)
		{
			case "open":
				GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("open");
				// currentSelectedGameObject is the button that was just clicked. Hiding it
				// prevents a second press while the door animation plays.
				EventSystem.current.currentSelectedGameObject.SetActive(false);
				ItManager.ToOpen.GetComponent<OpenBehaviour>().OpenDoor();
				break;

			// "UseCar" and "use" lead to the same handler.
			case "UseCar":
				UseButton();
				break;

			case "use":
				UseButton();
				break;

			case "pickup":
                EventSystem.current.currentSelectedGameObject.SetActive(false);
				GameObject.FindWithTag("Player").GetComponent<HandPosition>().PickAnimate();
				break;
			case "help":
				TalkingBehaviour helpTalk = GameObject.FindWithTag("Player").GetComponent<TalkingBehaviour>();
				EventSystem.current.currentSelectedGameObject.SetActive(false);
				helpTalk.Set_CurrentTalkType("help");
				helpTalk.Talk_To_NPC();
				break;
			// Unlike "help", "talk" leaves the pressed button visible.
			case "talk":

				TalkingBehaviour greetTalk = GameObject.FindWithTag("Player").GetComponent<TalkingBehaviour>();
				greetTalk.Set_CurrentTalkType("greet");
				greetTalk.Talk_To_NPC();
				break;

			case "Run":
				GameObject.FindWithTag("Player").GetComponent<PlayerController>().ToggleRun();
				break;

			case "OkButton":
				// Each level case first checks that the level script exists in the scene. In any
				// other scene, the press does nothing.
				if (FindObjectOfType<Level6Manager>())
				{
				    FindObjectOfType<Level6Manager>().OnOkButtonPressed();
				}
				break;

			// The Down case passes true and the Up case passes false to the same handler. The
			// right-side pair mirrors the left.
			case "AntennaLeftDown":
				if (FindObjectOfType<Level3_FixAntenna>())
				{
					FindObjectOfType<Level3_FixAntenna>().OnLeftButtonClicked(true);
				}
				break;

			case "AntennaLeftUp":
				if (FindObjectOfType<Level3_FixAntenna>())
				{
					FindObjectOfType<Level3_FixAntenna>().OnLeftButtonClicked(false);
				}
				break;

			case "AntennaRightDown":
				if (FindObjectOfType<Level3_FixAntenna>())
				{
					FindObjectOfType<Level3_FixAntenna>().OnRightButtonClicked(true);
				}
				break;

			case "AntennaRightUp":
				if (FindObjectOfType<Level3_FixAntenna>())
				{
					FindObjectOfType<Level3_FixAntenna>().OnRightButtonClicked(false);
				}
				break;

			case "attack":
				if (FindObjectOfType<Level9_Robbery>())
				{
					FindObjectOfType<Level9_Robbery>().attackButtonClicked();
				}
				break;
             case "horn":
                    // The horn plays only when sound is enabled in UserPrefs.
                    if(UserPrefs.isSound)
                        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.CARHORN);
                break;
		}
	}
	#region used for mother des. (homework);
    /// <summary>
    /// Runs 2 seconds after a "homework" use. It hides the dialog, disables GamePlayUI and
    /// instantiates the outdoor_game prefab loaded from Resources.
    /// </summary>
    public void showHomework()
    {
		
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "HEY DAD! PLEASE HELP ME IN MY HOMEWORK");
		GameObject.Find("GamePlayUI").SetActive(false);
        Instantiate(Resources.Load("VDAD2/outdoor_game"));

    }
	/// <summary>
	/// Runs 3 seconds after a TennisMom use. It moves the dialog's first child 200 units against
	/// this object's right axis, and each call shifts it again. It then shows "Ok" and queues
	/// ShowNextTarget 3 seconds later.
	/// </summary>
	void ShowTennisDialog()
	{
        SingletonForScripts<TutorialManager>.Instance.Dialog.transform.GetChild(0).localPosition = SingletonForScripts < TutorialManager > .Instance.Dialog.transform.GetChild(0).localPosition - transform.right * 200;
		SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Ok");
        Invoke("ShowNextTarget", 3f);
		
	}
	/// <summary>
	/// Ends the tennis sequence. The player stays busy for about 6 seconds after the TennisMom use,
	/// from 3 seconds plus 3 seconds. If ToUse has MomFollow, it follows the player's
	/// GirlFollowPoint child, and ToUse is then cleared.
	/// </summary>
	void ShowNextTarget()
	{
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false, string.Empty);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = false;
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
		if (ItManager.ToUse && ItManager.ToUse.GetComponent<MomFollow>())
		{
			ItManager.ToUse.GetComponent<MomFollow>().Target = FindObjectOfType<PlayerController>().transform.FindChild("GirlFollowPoint");
			ItManager.ToUse.GetComponent<MomFollow>().isEnableFollow = true;
			ItManager.ToUse = null;
		}
	}
	#endregion
	void UseButton()
	{
		
		// The use button is hidden before any dispatch. The tutorial hint is hidden only when the
		// selected level is below 2.
		SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
		if (Constants.selectedLevel < 2 && SingletonForScripts<TutorialManager>.Instance.UseButton)
		{
			SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.UseButton,false);
		}
		#region target based task logic here
		// FindChild looks up a direct child by name. The Arrow marker is switched off for every
		// use.
		if(ItManager.ToUse.transform.FindChild("Arrow"))
		{
			ItManager.ToUse.transform.FindChild("Arrow").gameObject.SetActive(false);
		}
		// Only one of these three branches runs. The Level6_FixCar branch fires for any ToUse
		// whenever that script exists and neither earlier name matched.
		if(FindObjectOfType<level8_Jogging>() && ItManager.ToUse.name.Contains("david")){
			FindObjectOfType<level8_Jogging>().OnNeighborAsked();
		}
		else	if(FindObjectOfType<Level7_PoliceReport>() && ItManager.ToUse.name.Contains("police man")){
			FindObjectOfType<Level7_PoliceReport>().reachedPoliceStation();
		}
		else if(FindObjectOfType<Level6_FixCar>()){
			FindObjectOfType<Level6_FixCar>().OpenCloseTrunk();
		}
		// The antenna case destroys ToUse and returns. This keeps every later check away from an
		// object that is queued for destruction.
		if (FindObjectOfType<Level3_FixAntenna>() && (ItManager.ToUse.name.Contains("Antenna") || ItManager.ToUse.name.Contains("antenna")))
		{
			FindObjectOfType<Level3_FixAntenna>().PlayerReached();
			Destroy(ItManager.ToUse);
			return;
		  }
		// From here until the else-if chain, each if stands alone, so one object can trigger
		// several of them. For example, a name containing "orphan_home" runs both change_scene and
		// the handover block further down.
		if (FindObjectOfType<level8_Jogging>() && (ItManager.ToUse.name.Contains("CoffeePos")))
		  {
			  FindObjectOfType<level8_Jogging>().EndTask(ItManager.ToUse.name);
		  }
		// Fires for any ToUse while Level15_Electricity is present and untags it.
		if (FindObjectOfType<Level15_Electricity>())
			{
				FindObjectOfType<Level15_Electricity>().OnBoardOpened();
				ItManager.ToUse.tag = "Untagged";
			}
		if (ItManager.ToUse.name.Contains("ParkClean") && FindObjectOfType<Level5_ParkCleanStory>())
			 {
					FindObjectOfType<Level5_ParkCleanStory>().NeighborAsked();
			 }
		if(ItManager.ToUse.name.Contains("wife")){
			GameObject.Find("surprise").GetComponent<BoxCollider>().enabled = true;
			FindObjectOfType<decorate_cake>().give_surprise();
			}
		// Starts the timed tennis flow. It untags the object, shows a dialog, marks the player
		// busy and queues ShowTennisDialog.
		if(ItManager.ToUse.name.Contains("TennisMom"))
        {
			ItManager.ToUse.tag = "Untagged";
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Let go and play tennis.");
            Invoke("ShowTennisDialog", 3f);
			FindObjectOfType<PlayerController>().isBusy = true;
		}
		if (ItManager.ToUse.name.Contains("Target2Tennis"))
		{
			FindObjectOfType<QuestSystem>().TaskComplete(true);
		}
		if(ItManager.ToUse.name.Contains("orphan_home"))
		{
			FindObjectOfType<HANDLING_DONATION_VIEW>().change_scene();
		}
		if(ItManager.ToUse.name.Contains("homework"))
		{
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"HEY DAD! PLEASE HELP ME IN MY HOMEWORK");
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
			Invoke("showHomework", 2f);
		}
		// main_supply returns early, so the else-if chain below never runs for it.
		if (ItManager.ToUse.name.Contains("main_supply"))
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
			FindObjectOfType<trigger_arrow>().OpenDoor();
			return;
		}
		if(ItManager.ToUse.name.Contains("gift_shop"))
		{
			// The scene object gift_shop_donation is untagged here, and the bankwindow text below
			// depends on whether it exists.
			GameObject.Find("gift_shop_donation").tag = "Untagged";
			FindObjectOfType<chocolate_box_handling>().position_reset();
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hey Man, i want chocolate Pack for kids.");
			FindObjectOfType<chocolate_box_handling>().take_box();
			FindObjectOfType<LevelTargets>().AssignTarget();
		}
		if(ItManager.ToUse.name.Contains("bankwindow"))
		{
			// GameObject.Find returns only active objects. The cheque line is shown when
			// gift_shop_donation is missing or inactive, and the money line otherwise.
			if (!GameObject.Find("gift_shop_donation"))
				SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hello Sir, this is your cheque.");
			else
				SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hello Sir, Here Are Your Money.");
			FindObjectOfType<giving_checque>().takecheque();
			FindObjectOfType<LevelTargets>().AssignTarget();
		}
		if(ItManager.ToUse.name.Contains("orphan_home"))
		{
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hello Sir! I Brought this for kids");
			// It acts on the scene object named orphan_home rather than ToUse, turning off its
			// collider and its first two children.
			GameObject orph = GameObject.Find("orphan_home");
			orph.GetComponent<BoxCollider>().enabled = false;
			orph.transform.GetChild(0).gameObject.SetActive(false);
			orph.transform.GetChild(1).gameObject.SetActive(false);
			FindObjectOfType<chocolate_box_handling>().handover_box();
			FindObjectOfType<LevelTargets>().AssignTarget();
		}
		if (ItManager.ToUse.name.Contains("Instructor") && ItManager.ToUse.GetComponent<TriggerDialog>())
		{
			   ItManager.ToUse.GetComponent<TriggerDialog>().Instructor();
		}
		// The else-if chain starts here, and only the first matching branch runs. The exercise
		// branch passes the name to Excercise before Destroy, then clears ToUse, hides the button
		// again and returns.
		if (ItManager.ToUse.name.Contains("Excercise_") && FindObjectOfType<Level14_Gym>())
		{
			
			GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(ItManager.ToUse.transform);
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
			FindObjectOfType<Level14_Gym>().Excercise(ItManager.ToUse.name);
			Destroy(ItManager.ToUse);
			ItManager.ToUse = null;
			SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
			return;
		}
		else if (ItManager.ToUse.name.Contains("Police"))
		{
		}
		else if (FindObjectOfType<Level8Controller_New>())
		{
			FindObjectOfType<Level8Controller_New>().OnNeighbourUsed();
		}
		else if (ItManager.ToUse.GetComponent<CleanSnow>())
		{
			ItManager.ToUse.GetComponent<CleanSnow>().ShovelButtonPressed();
		}
		else if (ItManager.ToUse.GetComponent<MakeFoodTask>())
		{
			ItManager.ToUse.GetComponent<MakeFoodTask>().OnStoveTurnedOnOrOff();
		}
		else if (ItManager.ToUse.GetComponent<BoilWater>())
		{
			ItManager.ToUse.GetComponent<BoilWater>().OnStoveTurnedOn();
		}
		else if (ItManager.ToUse.name.Contains("Door") && FindObjectOfType<BoilWater>() != null)
		{
			FindObjectOfType<Level7Manager>().EnableCarDrive();
		}
		else if (ItManager.ToUse.GetComponent<TVTurnOn>())
		{
			ItManager.ToUse.GetComponent<TVTurnOn>().SwitchOff();
		}
		else if (ItManager.ToUse.GetComponent<NeighbourTasks>())
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("holdBag", false);
			ItManager.ToUse.GetComponent<NeighbourTasks>().ToUseClicked();

		}
		else if (ItManager.ToUse.transform.FindChild("glow") != null)
		{
			ItManager.ToUse.transform.FindChild("glow").gameObject.SetActive(false);
		}
		else if (ItManager.ToUse.GetComponent<DoorOpener>())
        {
                // The static wantToSitInCar flag is set before the door opens. The use button and
                // its tutorial hint are hidden again.
                SitInsideCar.wantToSitInCar = true;
			ItManager.ToUse.GetComponent<DoorOpener>().Open();
			SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
			SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.UseButton,false);
		}
		else if (FindObjectOfType<Level12bManager>())
		{
			FindObjectOfType<Level12bManager>().OnAntennaHit(ItManager.ToUse.name);
		} else if(FindObjectOfType<Level12aManager>())
		{
			FindObjectOfType<Level12aManager>().OnMomInteraction();
		}else if(FindObjectOfType<Level13Manager>())
		{
			FindObjectOfType<Level13Manager>().OnItemPicked(ItManager.ToUse.name);
		}else if (FindObjectOfType<Level6Manager>())
		{
			FindObjectOfType<Level6Manager>().OnSnowmanMaking();
		}else if (ItManager.ToUse.GetComponent<MorteinController>())
		{
            ItManager.ToUse.GetComponent<MorteinController>().SprayMortein();
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("Spray");
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.BUGSPRAYSOUND);
		}
        else if (ItManager.ToUse.GetComponent<PostTask>()){
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
            ItManager.ToUse.GetComponent<PostTask>().PastePoster();
        }
        else if (ItManager.ToUse.GetComponent<Animator>()){
            ItManager.ToUse.GetComponent<Animator>().enabled = true;
        }
        else if (ItManager.ToUse.GetComponent<TvTask>()){
            ItManager.ToUse.GetComponent<TvTask>().SwitchOnOrOff();
        }
        else if (ItManager.ToUse.GetComponent<LawnMowerTask>()){
            ItManager.ToUse.GetComponent<LawnMowerTask>().AttachWithPlayer(GameObject.FindWithTag("Player"));
        }
        else if (ItManager.ToUse.GetComponent<PianoTask>())
        {
            ItManager.ToUse.GetComponent<PianoTask>().PlayPiano();
        }
        else if (ItManager.ToUse.GetComponent<CookingTask>()){
            ItManager.ToUse.GetComponent<CookingTask>().UseCookingStove();
        }
        else if (ItManager.ToUse.GetComponent<CleanCarTask>()){
            ItManager.ToUse.GetComponent<CleanCarTask>().CleanCar();
        }
        else if (ItManager.ToUse.GetComponent<WashTask>()){
            ItManager.ToUse.GetComponent<WashTask>().Wash();
        }
        else if (ItManager.ToUse.GetComponent<BBQTask>()){
            ItManager.ToUse.GetComponent<BBQTask>().BBQ();
        }
		else if (ItManager.ToUse.GetComponent<FindPetFood>())
        {
            ItManager.ToUse.GetComponent<FindPetFood>().BBQ();
        }
        else if (ItManager.ToUse.GetComponent<DropMeat>()){
            ItManager.ToUse.GetComponent<DropMeat>().MeatDrop();
        }
        else if (ItManager.ToUse.GetComponent<WatchTask>()){
            ItManager.ToUse.GetComponent<WatchTask>().Sit();
        }
        else if (ItManager.ToUse.GetComponent<FireTask>()){
            ItManager.ToUse.GetComponent<FireTask>().RemoveFire();
        }
        else if (ItManager.ToUse.GetComponent<ShoppingTask>()){
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("pickBottle");
            ItManager.ToUse.GetComponent<ShoppingTask>().StartBehavior();
        }
        else if (ItManager.ToUse.GetComponent<PlaceBreakfastOnTable>()){
            ItManager.ToUse.GetComponent<PlaceBreakfastOnTable>().PlaceBreakfast();
        }
        else if (ItManager.ToUse.GetComponent<GiveLunchToChildren>())
        {
            ItManager.ToUse.GetComponent<GiveLunchToChildren>().GiveLunch();
        }
        else if (ItManager.ToUse.GetComponent<SolarSystemTask>()){
            // The pause button is hidden before the chat starts, and this branch does not restore
            // it.
            GameObject.FindGameObjectWithTag("PauseButton").SetActive(false);
            ItManager.ToUse.GetComponent<SolarSystemTask>().StartChat();
        }
        else if (ItManager.ToUse.GetComponent<PuzzleGameTask>()){
            GameObject.FindGameObjectWithTag("PauseButton").SetActive(false);
            ItManager.ToUse.GetComponent<PuzzleGameTask>().StartChat();
        }
        else if (ItManager.ToUse.name.Contains("AntsPosition")){
            FindObjectOfType<AntInfestation>().KillAnts(ItManager.ToUse);
        }
        else if (ItManager.ToUse.GetComponent<DogWalk>()){
            ItManager.ToUse.GetComponent<DogWalk>().SetBehavior();
        }
        else if (ItManager.ToUse.GetComponent<UseBottle>()){
            ItManager.ToUse.GetComponent<UseBottle>().PlayUseBottleAnimation();
        }
        else if (ItManager.ToUse.GetComponent<TvSwitch>()){
            // Advances the objective and hides the walk button before the TV is switched off.
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("pickBottle");
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.walk, false);
            ItManager.ToUse.GetComponent<TvSwitch>().SwitchOff();
        }
        else if (ItManager.ToUse.GetComponent<StainTask>()){
            ItManager.ToUse.GetComponent<StainTask>().StartMachine();
        }
        else if (ItManager.ToUse.GetComponent<GetKidToSleepTask>())
        {
            ItManager.ToUse.GetComponent<GetKidToSleepTask>().StartBehavior();
        }
        else if (ItManager.ToUse.GetComponent<PaintTask>()){
            ItManager.ToUse.GetComponent<PaintTask>().StartBehavior();
        }
        else if (ItManager.ToUse.GetComponent<WallBehavior>())
        {
            ItManager.ToUse.GetComponent<WallBehavior>().StartPainting();
        }
        else if (ItManager.ToUse.GetComponent<PlayPiano>())
        {
            ItManager.ToUse.GetComponent<PlayPiano>().Play_Piano();
        }

		#endregion
	}
}
