/// <summary>
/// Animator parameter names.
/// </summary>
public static class HashIDs
{
	public const string activateTrigger = "Activate";
}
