/*
 * Each activation relists the stages of the last unlocked chapter on pooled templates, wrapped as
 * campaign races, then reports the open chain to the current tutorial.
 */
using Custom;
using DB.Meta;
using UI.Helpers.Wrappers;

/// <summary>
/// The stages of the current chapter of the campaign.
/// </summary>
public class UIRaceChainContext : BaseChainContext
{
	public override void OnActivate()
	{
		base.OnActivate();

		// Releases the templates from the previous activation so stages are not listed twice.
		m_raceChainTemplates.DisableAllAndMarkAsReusable();
		ChapterManager chapters = DI.DependencyInjector.Resolve<ChapterManager>();
		foreach (StageMetaGrom stage in chapters.GetStages(chapters.GetLastUnlockedChapterId()))
		{
			GetNextTemplate().LinkToStageMeta(new CampaignRaceMetaWrapper(stage));
		}

		Tutors.TutorialHelper.GetFSM().ProcessRaceChainOpened(owner);
	}
}
