/*
 * Adds nothing to SingletonForScripts; subclasses inherit its lazily found Instance.
 */
using UnityEngine;

public class SingeltonBase<T> : SingletonForScripts<T> where T : MonoBehaviour
{
}
