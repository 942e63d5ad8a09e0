/// <summary>
/// The same four directions as Position, also numbered 0 to 3 in order.
/// </summary>
public enum PositionSet
{
    left,
    right,
    up,
    down
}
