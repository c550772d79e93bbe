/*
 * Event without data, marking that the garage was entered.
 */
namespace Utils.CustomEvents
{
	public struct GarageEnteredEvent
	{
	}
}
