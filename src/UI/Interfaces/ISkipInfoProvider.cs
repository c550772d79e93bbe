namespace UI.Interfaces
{
	/// <summary>
	/// What a skip window shows and does for the timer it skips.
	/// </summary>
	public interface ISkipInfoProvider
	{
		string SkipWithAdCaptionLocKey { get; }
		string SkipWithAdDescriptionLocKey { get; }
		float GetSkipTimerValue();
		int CalculateSkipCost();
		int GetAdSkipTimeInMinutes();
		void ProcessAdShow();
		void ProcessSkipWithGold(int goldCost, MoneyManager moneyMgr);
	}
}
