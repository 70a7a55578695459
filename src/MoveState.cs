/// <summary>
/// Names three movement states: none, lying, or in the air.
/// </summary>
public enum MoveState
{
    None,
    Lying,
    InAir
}
