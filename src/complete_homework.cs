using UnityEngine;

public class complete_homework : MonoBehaviour {
	/// <summary>
	/// Static and never set true here. When it is true, Update runs the completion once and clears
	/// it.
	/// </summary>
	public static bool task_done;
	// Use this for initialization
	void Start () {
		task_done = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (task_done) {
			Debug.Log ("destroy command");
			Destroy(GameObject.Find("outdoor_game(Clone)"));
			task_done = false;
			// Jump Indicator must be active, or Find returns null.
			GameObject.Find ("Jump Indicator").SetActive(false);
			FindObjectOfType<QuestSystem> ().TaskComplete (true);
		}
	}
}
