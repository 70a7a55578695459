/// <summary>
/// Names seven move inputs, from moving forward to standing up.
/// </summary>
public enum MoveButton
{
    Forward,
    Attack,
    Special,
    Shoot,
    HoldAttack,
    HoldShot,
    Standup
}
