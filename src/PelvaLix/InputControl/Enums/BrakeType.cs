/*
 * Whether braking uses an on-screen control or is automatic.
 */
namespace PelvaLix.InputControl.Enums
{
	public enum BrakeType
	{
		OnScreen,
		Auto
	}
}
