/*
 * Gathers scene UI objects, sprites and texts into one SingletonForScripts<References> component,
 * so other scripts can reach them through a single instance. Its methods drive a full-screen fade
 * overlay, toggle single action buttons chosen by a ButtonType value, and show or hide the minimap
 * through its CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class References : SingletonForScripts<References> {

    public GameObject Fade;
    public GameObject ExitFromCarButton;
    public GameObject GamePlayUI;
    public GameObject MiniMapUI;
    public GameObject CarUI;
    public GameObject CarEnterButton;

    [Header("UI Elements Hide/Show")]
    public GameObject CT1;
    public GameObject CT2;
    public GameObject PickUp;
    public GameObject Use;
    public GameObject Open;
    public GameObject Interact;
    public GameObject Talk;
    public GameObject HelpButton;
    public GameObject AttackButton;
    public GameObject walkButton;
    public GameObject runButton;
    public GameObject DuckButton;
    public GameObject ThrowBallButton;
    public GameObject PauseButton;
    public GameObject OkButton;
    public Sprite runSprite;
    public Sprite walkSprite;

    public Text BarText;
    public Image TimerImage;

    public GameObject Timer_Digital;
    public GameObject DigitalClockSprite;

    public Text DigitalTimer;
    public Text Timer_Text;

    public Image SignalFillImage;

    public GameObject AntennaTutorial;
    public GameObject AntennaUI;

    public Transform[] playerPositions;

    public GameObject[] players;
    
    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// Coroutine: the overlay is snapped to opaque with a zero-length cross-fade, held for 0.1 s,
    /// then faded to transparent over 1 s. It is deactivated after the fade so it no longer covers
    /// the screen. The true argument makes the cross-fade ignore Time.timeScale.
    /// </summary>
    public IEnumerator FadeIn()
    {
        Fade.SetActive(true);
        Fade.GetComponent<Image>().CrossFadeAlpha(1, 0, true);
        yield return new WaitForSeconds(0.1f);
        Fade.GetComponent<Image>().CrossFadeAlpha(0, 1, true);
        yield return new WaitForSeconds(1.0f);
        Fade.SetActive(false);
    }

    public void FadeIne()
    {
        // Same fade as FadeIn without the waits: the second CrossFadeAlpha starts at once from the
        // opaque value, and the overlay object is left active after the fade.
        Fade.SetActive(true);
        Fade.GetComponent<Image>().CrossFadeAlpha(1, 0, true);
        Fade.GetComponent<Image>().CrossFadeAlpha(0, 1, true);
    }

    public void ShowHideButton(ButtonType _type, bool value)
    {
        // Each case toggles exactly one object; ButtonType values without a case here leave every
        // button as it is.
        switch (_type)
        {
            case ButtonType.OpenButton:
                Open.SetActive(value);
                break;
            case ButtonType.UseButton:
                Use.SetActive(value);
                break;
            case ButtonType.PickupButton:
                PickUp.SetActive(value);
                break;
            case ButtonType.TalkButton:
                Talk.SetActive(value);
                break;
            case ButtonType.HelpButton:
                HelpButton.SetActive(value);
                break;
            case ButtonType.AttackButton:
                AttackButton.SetActive(value);
                break;
            case ButtonType.duck:
                DuckButton.SetActive(value);
                break;
            case ButtonType.throwBall:
                ThrowBallButton.SetActive(value);
                break;
            case ButtonType.pause:
                PauseButton.SetActive(value);
                break;
            case ButtonType.walk:
                walkButton.SetActive(value);
                break;
            case ButtonType.run:
                runButton.SetActive(value);
                break;
            case ButtonType.ok:
                OkButton.SetActive(value);
                break;

        }
    }

    public void ShoHideMiniMap(bool isShow) {
        // Hidden through the CanvasGroup rather than SetActive, so the map object stays active.
        // interactable and blocksRaycasts follow isShow, so an invisible map neither takes input
        // nor blocks touches on UI under it. Without a CanvasGroup nothing changes.
        CanvasGroup temp = MiniMapUI.GetComponent<CanvasGroup>();
        if (temp)
        {
            temp.alpha = isShow ? 1 : 0;
            temp.interactable = isShow;
            temp.blocksRaycasts = isShow;
        }
    } 
}
