/*
 * Event payload carrying one flag, isIn, for initialization of the dolly zoom effect.
 */
namespace Utils.CustomEvents
{
	public struct DollyZoomEffectInitialized
	{
		public bool isIn;
	}
}
