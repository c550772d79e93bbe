using UnityEngine;
using UnityEngine.UI;

namespace UI.SmallComponents
{
	/// <summary>
	/// An image showing one of a fixed set of sprites; an index past the set shows none.
	/// </summary>
	public class SpriteArrayComponent : MonoBehaviour
	{
		public Image image;
		public Sprite[] sprites = { };

		public void SetImageByIndex(int index)
		{
			image.sprite = index < sprites.Length ? sprites[index] : null;
		}

		/// <summary>
		/// Icon ids count from 1, like the types they stand for.
		/// </summary>
		public void SetIcon(int iconId)
		{
			SetImageByIndex(iconId - 1);
		}
	}
}
