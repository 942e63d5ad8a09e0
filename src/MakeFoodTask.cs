/*
 * Each call toggles the flame object's active state, turning the stove on or off.
 */
using UnityEngine;

public class MakeFoodTask : MonoBehaviour {

	public GameObject flame;

	public void OnStoveTurnedOnOrOff()
	{
		flame.SetActive(!flame.activeSelf);
	}
}
