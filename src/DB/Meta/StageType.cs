/*
 * Kinds of stage. Race is 0, the default a special stage reports without its meta.
 */
namespace DB.Meta
{
	public enum StageType
	{
		Race,
		Duel,
		TimeTrial
	}
}
