/*
 * Awake makes this object the static singleton. RemoveAllCars parks it 10000 units along local x,
 * and a positive delay uses Invoke to return it to the local origin later.
 */
using UnityEngine;

public class ITSCarSpawnerController : MonoBehaviour 
{
	private static ITSCarSpawnerController instance;
	public static ITSCarSpawnerController Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	public void RemoveAllCars(float delay = 0)
	{
		transform.localPosition = Vector3.right * 10000;
		if(delay > 0)
			Invoke("EnableCarSpawner", delay);
	}

	public void EnableCarSpawner()
	{
		transform.localPosition = Vector3.zero;
	}
}
