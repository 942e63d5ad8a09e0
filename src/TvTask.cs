/*
 * Each SwitchOnOrOff call flips the screen object between active and inactive.
 */
using UnityEngine;

public class TvTask : MonoBehaviour {

	public GameObject screen;

	public void SwitchOnOrOff()
	{
		screen.SetActive(!screen.activeSelf);
	}
}
