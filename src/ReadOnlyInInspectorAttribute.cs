using UnityEngine;

/// <summary>
/// Specifies a property that is read only within the inspector.
/// </summary>
public class ReadOnlyInInspectorAttribute : PropertyAttribute
{
}
