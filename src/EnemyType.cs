/// <summary>
/// Enemy kinds given to App.CreateEnemy; Game spawns Tentacle by this value.
/// </summary>
public enum EnemyType
{
    Lower,
    FlyingThorn,
    Dog,
    Shield,
    Drone,
    RedShield,
    Bull,
    Lava,
    Tentacle,
    Tumulus,
    Fighter,
    Saw,
    Witch,
    Worm,
    FinalDemon
}
