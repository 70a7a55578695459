/// <summary>
/// One immutable dialog line: a Type string such as a character name, its Text, and IsCinematic,
/// which defaults to true.
/// </summary>
public class Dialog
{
	public Dialog(string type, string text, bool isCinematic = true)
	{
		Type = type;
		Text = text;
		IsCinematic = isCinematic;
	}

	public string Type
	{
		get;
		private set;
	}

	public string Text
	{
		get;
		private set;
	}

	public bool IsCinematic
	{
		get;
		private set;
	}
}
