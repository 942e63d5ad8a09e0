/*
 * The base for use tasks: EndTask untags this object and reports the task complete to QuestSystem.
 */
using UnityEngine;

public class UseTask : MonoBehaviour {

	protected void EndTask()
	{
		gameObject.tag = "Untagged";
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}
}
