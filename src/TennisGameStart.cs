/*
 * Hides the Mom object while the player is in a car and shows it again on exit. It moves her to
 * targetExitPosition, which SitInsideCar sets, only when her MomFollow has following turned on.
 */
using UnityEngine;

public class TennisGameStart : MonoBehaviour
{
	[HideInInspector]
	public Vector3 targetExitPosition;
	public GameObject MomObject;
	public void OnEndSit()
	{
		MomObject.SetActive(false);
	}
	public void OnEndExit()
	{
		if(MomObject && MomObject.GetComponent<MomFollow>() && MomObject.GetComponent<MomFollow>().isEnableFollow)
		{
			MomObject.transform.position = targetExitPosition;
		}
		MomObject.SetActive(true);
	}
}
