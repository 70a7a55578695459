/// <summary>
/// Names two input schemes, touch and keys.
/// </summary>
public enum InputMode
{
    Touch,
    Keys
}
