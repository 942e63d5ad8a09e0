/*
 * Makes a speech bubble by instantiating the Dialog prefab at the origin, then passes the text,
 * speaker, side and lifetime to its child ChatPanel.
 */
using UnityEngine;

public class ChatManager : SingletonForScripts<ChatManager>
{
    public GameObject Dialog;

    public void ShowDialog(GameObject obj, string dialog = "No", PositionSet Pos = PositionSet.up, int DestroyTime=20)
    {
        Instantiate(Dialog, Vector3.zero, Quaternion.identity).GetComponentInChildren<ChatPanel>().SetDialog(dialog, obj, Pos, DestroyTime);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
