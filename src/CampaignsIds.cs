/// <summary>
/// Ids of the race campaigns.
/// </summary>
public static class CampaignsIds
{
	public const int Story = 1;

	public static bool IsStoryCampaign(int campaignId)
	{
		return campaignId == Story;
	}
}
