/*
 * An empty component whose only method, AAA, has no body.
 */
using UnityEngine;

public class testInput : MonoBehaviour
{
  void AAA()
{
}
}
