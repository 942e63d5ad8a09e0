/*
 * Runs one shovel stroke. When the player holds an item and is not mid-stroke, it locks the
 * player, resets the shared progress bars and plays the shovel animation. After 0.6 seconds it
 * spawns a temporary snow burst and calls the cleaner tool. EndShovel releases the player,
 * re-shows the use button and raises the static onEndShovel event; the cleaning flag keeps strokes
 * from overlapping until EndShovel runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleanSnow : MonoBehaviour
{
    public delegate void OnEndShovel();
    /// <summary>
    /// Static event raised at the end of every stroke.
    /// </summary>
    public static event OnEndShovel onEndShovel;
    private bool cleaning=false;
    public CleanerTool cleanerTool;
    public ParticleSystem snowEffect;
    private CharacterIK characterIK;
    private ParticleSystem snowEffectNew;
    public void StartCleaning()
    {
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.insects, true);
        SingletonForScripts<References>.Instance.BarText.text = "Area Digged";
        // Empties both bar fills before the stroke; the label and timer image are shared UI from
        // References.
        GameObject.Find("FillBarFlies").GetComponent<Image>().fillAmount = 0;
        SingletonForScripts<References>.Instance.TimerImage.fillAmount = 0;
    }
    public void ShovelButtonPressed()
    {
        // Any held item passes this check, not only a shovel. With nothing held, the hint shows
        // for three seconds.
        if(!FindObjectOfType<InteractionManager>().ToPickUp)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Bring shovel from garage. ");
            Invoke("DeleteDialog", 3);
        }
        else if (cleaning == false)
        {
            // The IK component is looked up on first use and then cached.
            if (characterIK == null)
            {
                characterIK = FindObjectOfType<CharacterIK>();
            }
            characterIK.isActiveIK = false;
            StartCleaning();
            Invoke("StartSnowParticle", 0.6f);
            // The particle and the cleaning call both fire 0.6 seconds after the shovel trigger.
            Invoke("Clean", 0.6f);
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
            cleaning = true;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("shovel");
          
        }
            
    }
    void StartSnowParticle()
    {
        // Clones the template effect at its local pose, so the template itself is never played or
        // destroyed.
        snowEffectNew = Instantiate(snowEffect);
        snowEffectNew.transform.parent = snowEffect.transform.parent;
        snowEffectNew.transform.localPosition = snowEffect.transform.localPosition;
        snowEffectNew.transform.localRotation = snowEffect.transform.localRotation;
        snowEffectNew.Play();
        // Detaching after 0.25 s leaves the burst in world space, so it stops following its
        // parent; it is destroyed at 0.7 s.
        Invoke("UnParent", 0.25f);
        Invoke("StopSnowParticle", 0.7f);
        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.SNOWSHOVEL);
    }
    void UnParent()
    {
        snowEffectNew.transform.parent = null;
    }
    void StopSnowParticle()
    {
        snowEffectNew.Stop();
        Destroy(snowEffectNew.gameObject);
    }
    void Clean()
    {
        cleanerTool.ShovelClean();
    }
    void DeleteDialog()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "Bring shovel from garage. ");
    }
    public void EndShovel()
    {
        if (characterIK == null)
        {
            characterIK = FindObjectOfType<CharacterIK>();
        }
        characterIK.isActiveIK = true;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        cleaning = false;
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, true);
        if (onEndShovel != null)
        {
            onEndShovel();
        }
    }
    
}
