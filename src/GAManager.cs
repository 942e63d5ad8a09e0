using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
    // No analytics service here: the design event is logged.
    public void LogDesignEvent(string eventName)
    {
        _Debug.LogInfo("Design event: " + eventName);
    }
}
