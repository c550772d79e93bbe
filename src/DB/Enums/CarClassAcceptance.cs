/*
 * Ways a race can restrict which cars it accepts.
 */
namespace DB.Enums
{
	public enum CarClassAcceptance
	{
		AnyClass,
		SpecifiedClasses,
		HardcodedCar,
		SpecificCar
	}
}
