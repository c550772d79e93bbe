/*
 * Lists the available special race stages of one race type. On activation it refreshes and
 * subscribes to stage state changes; on deactivation it unsubscribes and clears the list. Refresh
 * disables all templates for reuse, queries the available stages and fills one template per stage.
 * Changes for other race types are ignored.
 */
using System.Collections.Generic;
using DB.Meta.NonStatic;
using SpecialRaces;
using UI.Helpers.Wrappers;
using UI.Templates;

/// <summary>
/// Context that contains list of special race chains
/// </summary>
public class UISpecialRaceChainContext : BaseChainContext
{
	public DB.Meta.RaceType raceType;

	List<SpecialRaceStageData> m_raceList = new List<SpecialRaceStageData>();

	public override void OnActivate()
	{
		base.OnActivate();

		Refresh();

		SpecialRaceStageData.StageStateChangedEvent += OnStageStateChanged;
	}

	public override void OnDeactivate()
	{
		base.OnDeactivate();

		SpecialRaceStageData.StageStateChangedEvent -= OnStageStateChanged;
		m_raceList.Clear();
	}

	void FillStageList()
	{
		for (int i = 0; i < m_raceList.Count; ++i)
		{
			RaceChainTemplate raceStageTemplate = GetNextTemplate();

			SpecialRaceStageData raceData = m_raceList[i];
			// Stages are numbered from 1, so index 0 is wrapped as stage 1.
			raceStageTemplate.LinkToStageMeta(new SpecialRaceMetaWrapper(raceData, i + 1));

			OnStageListItemAdded(raceData, i);
		}
	}

	/// <summary>
	/// Hook for subclasses, called after each stage template is linked.
	/// </summary>
	protected virtual void OnStageListItemAdded(SpecialRaceStageData data, int index)
	{
	}

	void OnStageStateChanged(SpecialRaceStageData data)
	{
		if (data.raceType != raceType)
			return;

		Refresh();
	}

	void Refresh()
	{
		m_raceChainTemplates.DisableAllAndMarkAsReusable();
		m_raceList = SpecialRacesUtils.GetAvailableStages(raceType);
		FillStageList();
	}
}
