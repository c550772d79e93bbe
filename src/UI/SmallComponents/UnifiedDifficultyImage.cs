using DB.Meta;
using UnityEngine;
using UnityEngine.UI;

namespace UI.SmallComponents
{
	/// <summary>
	/// Difficulty mark coloured by the stage difficulty.
	/// </summary>
	public class UnifiedDifficultyImage : MonoBehaviour
	{
		public Image image;

		public void SetImageByDifficulty(StageDifficultyMeta difficulty)
		{
			image.color = difficulty.color;
		}
	}
}
