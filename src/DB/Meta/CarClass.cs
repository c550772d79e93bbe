namespace DB.Meta
{
	/// <summary>
	/// Starts at 1: the class icons are indexed from class - 1.
	/// </summary>
	public enum CarClass
	{
		SUV = 1,
		JDM,
		Muscle,
		Touring
	}
}
