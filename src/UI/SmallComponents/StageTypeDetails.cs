using DB.Meta;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// Shows the localised caption (or, with another tag prefix, description) of a stage type.
	/// </summary>
	public class StageTypeDetails : MonoBehaviour
	{
		public TextMeshProUGUI text;
		public string locTagPrefix = "#stage_type_";

		public void SetByStageType(StageType stageType)
		{
			UIUtils.SetTextLocTag(text, locTagPrefix + stageType.ToString().ToLowerInvariant());
		}
	}
}
