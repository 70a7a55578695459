/// <summary>
/// One scheduled enemy: a Delay (0 first, 1.5 later in CreateLevels), its EnemyType and
/// FromRightSide.
/// </summary>
public class WaveElement
{
	public WaveElement(float delay, EnemyType enemyType, bool fromRightSide)
	{
		Delay = delay;
		EnemyType = enemyType;
		FromRightSide = fromRightSide;
	}

	public float Delay
	{
		get;
		private set;
	}

	public EnemyType EnemyType
	{
		get;
		private set;
	}

	public bool FromRightSide
	{
		get;
		private set;
	}
}
