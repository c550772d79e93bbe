/*
 * Fills the description text with the target info for a given stage and finish rank.
 */
using DB.Meta;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
    public class BoosterPanelCupConditionsBreakdown : MonoBehaviour
    {
        public TextMeshProUGUI descriptionText;

        public void LinkToStageMetaAndRank(StageMetaGrom stageMeta, int finishRank)
        {
            UIUtils.SetText(this.descriptionText, StageUtils.GetStageTargetInfo(stageMeta, finishRank));
        }
    }
}
