/// <summary>
/// Achievement Id with a TotalSteps target. GetProgress gives a percentage, e.g. 1250 of 2500 is
/// 50.
/// </summary>
public class GameAchievement
{
	public GameAchievement(string id, int totalSteps)
	{
		Id = id;
		TotalSteps = totalSteps;
	}

	public string Id
	{
		get;
		private set;
	}

	public int TotalSteps
	{
		get;
		private set;
	}

	public float GetProgress(int steps)
	{
		return (steps * 100f) / TotalSteps;
	}
}
