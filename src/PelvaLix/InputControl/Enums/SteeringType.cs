/*
 * Steering by tilting the device or by buttons.
 */
namespace PelvaLix.InputControl.Enums
{
	public enum SteeringType
	{
		DeviceTilt,
		Buttons
	}
}
