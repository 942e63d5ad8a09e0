using UnityEngine;

public class ChatManager : SingletonForScripts<ChatManager>
{
    public GameObject Dialog;
    GameObject temp;

    public void ShowDialog(GameObject obj, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("No")]string dialog, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(PositionSet.up)]PositionSet Pos, int DestroyTime=20)
    {
        temp = Instantiate(Dialog, Vector3.zero, Quaternion.identity);
        temp.GetComponentInChildren<ChatPanel>().SetDialog(dialog, obj, Pos, DestroyTime);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
