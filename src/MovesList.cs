/// <summary>
/// Names a group of Move entries and ties them to a WeaponIndex.
/// </summary>
public class MovesList
{
	public MovesList(string name, int weaponIndex, Move[] moves)
	{
		Name = name;
		WeaponIndex = weaponIndex;
		Moves = moves;
	}

	public string Name
	{
		get;
		private set;
	}

	public int WeaponIndex
	{
		get;
		private set;
	}

	public Move[] Moves
	{
		get;
		private set;
	}
}
