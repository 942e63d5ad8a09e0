/*
 * Hides and untags each killed ant group, removing it from the list; the task ends when the list
 * becomes empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class AntInfestation : UseTask {

	public List<GameObject> antsObjects;

	public void KillAnts(GameObject ants)
	{
		ants.tag = "Untagged";
		ants.SetActive(false);
		antsObjects.Remove(ants);
		if (antsObjects.Count == 0)
			EndTask();
	}
}
