namespace DynamicModels.Data
{
	/// <summary>
	/// The result of the last race.
	/// </summary>
	public class RaceSummary
	{
		public static RaceSummary current;

		public int finishRank;
		public float raceTime;
	}
}
