/*
 * Whether acceleration is automatic or manual.
 */
namespace PelvaLix.InputControl.Enums
{
	public enum AccelerationType
	{
		Auto,
		Manual
	}
}
