/// <summary>
/// One level of a move: its Cost, its MoveButton array, and a Description that defaults to null.
/// </summary>
public class MoveLevel
{
	public MoveLevel(int cost, MoveButton[] buttons, string desc = null)
	{
		Cost = cost;
		Buttons = buttons;
		Description = desc;
	}

	public int Cost
	{
		get;
		private set;
	}

	public MoveButton[] Buttons
	{
		get;
		private set;
	}

	public string Description
	{
		get;
		private set;	
	}
}
