/*
 * Routes pointer events from on-screen buttons to the SnowPlayer's PlayerSnowBall by object name.
 * A button whose name contains "Duck" reports both press and release; any other button only
 * triggers a throw on press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DuckThrowListener : MonoBehaviour , IPointerUpHandler,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.name.Contains("Duck"))
        {
            GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().DuckPressedDown();
        }
        else
        {
            GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().ThrowBallPressed();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(gameObject.name.Contains("Duck"))
        {
            GameObject.Find("SnowPlayer").GetComponent<PlayerSnowBall>().DuckPressedUp();
        }
    }

    
}
