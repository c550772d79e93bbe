/*
 * An empty static class in DB.Meta.
 */
namespace DB.Meta
{
	public static class DayWeekDefinitions
	{
	}
}
