/*
 * Progress levels of a car's parts, from not required to full.
 */
namespace UI.Components
{
	public enum CarPartsProgressType
	{
		NotRequired,
		LessThanHalf,
		MoreThanHalf,
		Full
	}
}
