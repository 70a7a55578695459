/// <summary>
/// Result of BasePersonController.Damage; HitElement reacts to Kickback and Block.
/// </summary>
public enum DamageResult
{
    Normal,
    Block,
    Blocked,
    Nullified,
    Kickback
}
