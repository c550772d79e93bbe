using UnityEngine;

namespace UI.SmallComponents.Banners
{
	/// <summary>
	/// A banner shown only while available; a tap runs its action.
	/// </summary>
	public abstract class GameBannerBase : MonoBehaviour
	{
		protected ContextOwner m_owner;

		protected virtual bool isAvailable => true;

		protected abstract void DoAction();

		public void Link(ContextOwner owner)
		{
			m_owner = owner;
			gameObject.SetActive(isAvailable);
		}

		public void OnClick()
		{
			DoAction();
		}
	}
}
