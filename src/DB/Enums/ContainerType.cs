namespace DB.Enums
{
	/// <summary>
	/// None is 0; the container kinds count from 1.
	/// </summary>
	public enum ContainerType
	{
		None = 0,
		Common,
		Rare,
		Epic,
		Legendary
	}
}
