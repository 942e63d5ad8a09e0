/*
 * Holds inspector values for a ball path; its Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class TennisBall : MonoBehaviour
{
  public Transform startPosition;
  public float Height;
  public Transform EndPosition;
  public float Speed;
  public AnimationCurve Curve1, Curve2;
  void Start()
  {
  }
  void Update()
  {
  }
}
