/*
 * Parents this object to the player, keeping its world pose, then ends the task.
 */
using UnityEngine;

public class LawnMowerTask : UseTask {

	public void AttachWithPlayer(GameObject player)
	{
		transform.SetParent(player.transform);
		EndTask();
	}
}
