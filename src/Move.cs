/// <summary>
/// Immutable move entry holding a name, an UpgradeName string, a MoveState, a HasLevel flag and
/// per-level MoveLevel data.
/// </summary>
public class Move
{
	public Move(string name, string upgrade, MoveState state, bool hasLevel, MoveLevel[] levels)
	{
		Name = name;
		UpgradeName = upgrade;
		State = state;
		HasLevel = hasLevel;
		Levels = levels;
	}

	public string Name
	{
		get;
		private set;
	}

	public string UpgradeName
	{
		get;
		private set;
	}

	public MoveState State
	{
		get;
		private set;
	}

	public bool HasLevel
	{
		get;
		private set;
	}

	public MoveLevel[] Levels
	{
		get;
		private set;
	}
}
