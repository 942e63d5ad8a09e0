/*
 * Wraps Unity's three Debug log calls behind one static EnableLogs switch. It is true by default,
 * and setting it false silences all three.
 */
using UnityEngine;

public static class _Debug
{

  public static bool EnableLogs = true;

  public static void LogInfo(string message)
  {
    if(EnableLogs)
      Debug.Log(message);
  }

  public static void LogWarning(string message)
  {
    if(EnableLogs)
      Debug.LogWarning(message);
  }

  public static void LogError(string message)
  {
    if(EnableLogs)
      Debug.LogError(message);
  }
}
