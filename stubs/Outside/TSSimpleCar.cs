// Stand-in for the traffic asset's car controller: a component that src/ only enables and disables.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour { }
