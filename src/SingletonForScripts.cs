using UnityEngine;

public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    /// <summary>
    /// The scene's one T, found on first use. A destroyed instance compares equal to null, so it is found again.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<T>();
            return instance;
        }
    }
}
