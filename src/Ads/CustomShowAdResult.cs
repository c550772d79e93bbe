/*
 * Outcome of showing an ad: finished, skipped or failed.
 */
namespace Ads
{
	public enum CustomShowAdResult
	{
		Finished,
		Skipped,
		Failed
	}
}
