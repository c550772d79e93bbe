namespace Utils
{
	using UnityEngine;

	public static class TutorHighlightUtils
	{
		public static TipTargetList GetSingleTipTargetList(string tipKey, Transform target)
		{
			TipTargetList list = new TipTargetList();
			list.tipKey = tipKey;
			list.targets.Add(target);
			return list;
		}

		/// <summary>
		/// Fades the screen around the targets; a fade already shown is replaced.
		/// </summary>
		public static void Highlight(ContextOwner owner, TipTargetList targets)
		{
			ForceCloseTutorFade(owner);
			owner.Push<UITutorFadeContext>().targets = targets;
		}

		public static void ForceCloseTutorFade(ContextOwner owner)
		{
			if (owner.IsActive<UITutorFadeContext>())
			{
				owner.UnsafeRemove<UITutorFadeContext>();
			}
		}
	}
}
