/*
 * Clicking a dress swaps the shared target material's main texture. When a SelectedCloth exists,
 * it also shows that object's done button and plays the click sound.
 */
using UnityEngine;

public class Dress : MonoBehaviour
{
    public Texture2D texture;
    public Material targetMaterial;
    public void OnMouseDown()
    {
        if(FindObjectOfType<SelectedCloth>())
        {
            FindObjectOfType<SelectedCloth>().DoneButton.SetActive(true);
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.DRESSCLICK);
        }
        targetMaterial.mainTexture = texture;
    }
}
