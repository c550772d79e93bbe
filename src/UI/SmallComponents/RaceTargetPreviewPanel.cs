using DB.Meta;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// Shows what the race asks for to finish at the given rank.
	/// </summary>
	public class RaceTargetPreviewPanel : MonoBehaviour
	{
		public TextMeshProUGUI targetText;

		public void Link(StageMetaGrom stageMeta, int finishRank, int carId, RaceType raceType)
		{
			UIUtils.SetText(targetText, StageUtils.GetStageTargetInfo(stageMeta, finishRank));
		}
	}
}
