/*
 * Fills one stage entry: name labels, star time thresholds, lock state from saved unlock data and
 * lit stars from saved statistics. CopyInfoFromStageMeta sets up a real stage and CreateComingSoon
 * a placeholder; both store the toggle callback, which OnToggleValueChanged forwards only while
 * the item is unlocked. Dependencies are injected in Awake.
 */
using SaveData;
using DB.Meta;
using System;
using DB.Globals;
using UnityEngine;
using UnityEngine.UI;

public class StageItemTemplate : MonoBehaviour
{
    public Text nameLabel;
    public Text hardBlockNameLabel;
    public Text oneStarScoreLabel;
    public Text twoStarsScoreLabel;
    public Text threeStarsScoreLabel;
    public GameObject[] sortedStars;
    [Space(15)]
    public bool useInvertedSoftBlock;
    public GameObject mainBlock;
    public GameObject softBlock;
    public GameObject hardBlock;
    public Toggle toggle;
    [Space(15)]
    public GameObject comingSoon;

    /// <summary>
    /// Set by both setup methods and called with this item and the new toggle value.
    /// </summary>
    private Action<StageItemTemplate, bool> onToggleValueChangedCallback;
    private bool m_isUnlocked;
    public StageMetaGrom stageMeta { get; private set; }

    private void Awake()
    {
        DI.DependencyInjector.MakeDependenciesInjected(this);
    }
    
    public void CopyInfoFromStageMeta(StageMetaGrom info, Action<StageItemTemplate, bool> toggleValueChangedCallback, MoneyManager moneyManager)
    {
        stageMeta = info;

		comingSoon.SetActive(false);
		mainBlock.SetActive(true);
        // A null meta name falls back to the literal "STAGE"; otherwise the localized name is
        // upper-cased. The hard block label copies it so the locked overlay shows the same text.
        nameLabel.text = (stageMeta.name != null) ? LocDB.Get(stageMeta.name).ToUpperInvariant() : "STAGE";
		hardBlockNameLabel.text = nameLabel.text;

        onToggleValueChangedCallback = toggleValueChangedCallback;
       
        // The three star labels show the global bronze, silver and gold race times with a " sec"
        // suffix, the same for every stage.
        oneStarScoreLabel.text = UIUtils.IntToStringAvoidAlloc(GlobalParams.instance.finishScores.bronzeRaceTime) + " sec";
        twoStarsScoreLabel.text = UIUtils.IntToStringAvoidAlloc(GlobalParams.instance.finishScores.silverRaceTime) + " sec";
        threeStarsScoreLabel.text = UIUtils.IntToStringAvoidAlloc(GlobalParams.instance.finishScores.goldRaceTime) + " sec";
        
        var unlockedStagesSaveData = DI.DependencyInjector.Resolve<SaveDataProxy>().Get<UnlockedStagesSaveData>();
		// The negated result of IsStageLocked is stored in m_isUnlocked; lock UI and toggle callbacks
		// depend on it.
		m_isUnlocked = !unlockedStagesSaveData.IsStageLocked(stageMeta.order, stageMeta.raceChainId);

        if (m_isUnlocked)
        {
            hardBlock.SetActive(false);
            toggle.interactable = true;
        }
        else
        {
            hardBlock.SetActive(true);
            toggle.interactable = false;
            // A locked item is forced off as well as made non-interactable, so an earlier
            // selection is cleared.
            toggle.isOn = false;
        }
        
        var stageStatisticsSaveData = DI.DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>();
        int rank = stageStatisticsSaveData.GetFinishRankOnStage(info.id);
        for (int i = 0; i < sortedStars.Length; i++)
        {
            // Stars are lit by index below the rank: rank 2 with three stars shows the first two
            // and hides the third; rank 0 hides all.
            bool active = i < rank;
            sortedStars[i].SetActive(active);
        }
    }

    public void CreateComingSoon(string name, Action<StageItemTemplate, bool> toggleValueChangedCallback)
    {
        // A null stageMeta marks a placeholder, so readers of stageMeta must handle null.
        stageMeta = null;
        nameLabel.text = name.ToUpperInvariant();
        hardBlockNameLabel.text = nameLabel.text;

        onToggleValueChangedCallback = toggleValueChangedCallback;

        mainBlock.SetActive(false);
        comingSoon.SetActive(true);

        // Placeholders are always locked, so the hard block shows and the toggle can't be used or
        // selected.
        m_isUnlocked = false;

        if (m_isUnlocked)
        {
            hardBlock.SetActive(false);
            toggle.interactable = true;
        }
        else
        {
            hardBlock.SetActive(true);
            toggle.interactable = false;
            toggle.isOn = false;
        }
        
        for (int i = 0; i < sortedStars.Length; i++)
        {
            sortedStars[i].SetActive(false);
        }
    }

    public void OnToggleValueChanged(bool newValue)
    {
        // Changes while locked are not forwarded; both setup methods assign m_isUnlocked before
        // resetting the toggle.
        if (m_isUnlocked && onToggleValueChangedCallback != null)
        {
            onToggleValueChangedCallback(this, newValue);
        }
    }

    public void OnUnlockAnimationStopped()
    {
        // Shows the soft block once the unlock animation reports it has stopped.
        softBlock.SetActive(true);
    }
}
