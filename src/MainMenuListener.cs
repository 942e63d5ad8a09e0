/*
 * Shows each level's saved star count on the main menu as a filled bar. On Awake, each image in
 * BrightStarsForAllLevels is matched by index to UserPrefs.LevelsStars. It is set empty for zero
 * stars, or animated toward a third, two thirds or all of the bar by its own FillStarBars
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {

    public Image[] BrightStarsForAllLevels; 

    /// <summary>
    /// One star fills a third of the bar, two stars two thirds, three stars all of it.
    /// </summary>
    float OneStarValue = 1f / 3;

    float TwoStarValue = 2f / 3;

    float ThreeStarValue = 1; 

    void Awake()
    {
        ApplyStarValues();    
    }

    void ApplyStarValues()
    {
        if (BrightStarsForAllLevels != null)
        {
            for (int i = 0; i < BrightStarsForAllLevels.Length; i++)
            {
                // Star counts outside 0 to 3 match no branch and leave that image's fillAmount as
                // it was set in the scene.
                if (UserPrefs.LevelsStars[i] == 0)
                {
                    BrightStarsForAllLevels[i].fillAmount = 0; 
                }
                else if (UserPrefs.LevelsStars[i] == 1)
                {
                    StartCoroutine(FillStarBars(OneStarValue, i));
                }
                else if (UserPrefs.LevelsStars[i] == 2){
                    StartCoroutine(FillStarBars(TwoStarValue, i));
                }
                else if (UserPrefs.LevelsStars[i] == 3)
                {
                    StartCoroutine(FillStarBars(ThreeStarValue, i));
                }
            }
        }

    }

    IEnumerator FillStarBars(float limit, int index)
    {
        // Each step closes Time.deltaTime * 2 of the remaining gap. With deltaTime 0.02, an empty
        // bar aimed at 1/3 moves to about 0.013, then by ever smaller amounts.
        while (BrightStarsForAllLevels[index].fillAmount <= limit)
        {
            BrightStarsForAllLevels[index].fillAmount = Mathf.Lerp(BrightStarsForAllLevels[index].fillAmount, limit, Time.deltaTime * 2);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
