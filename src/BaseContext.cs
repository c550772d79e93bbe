using UI.Context;
using UnityEngine;

/// <summary>
/// A screen of the ContextOwner's stack, made from its prefab and reused.
/// </summary>
public class BaseContext : MonoBehaviour
{
	public ContextOwner owner { get; set; }

	public virtual BackButtonDisplayMode backButtonDisplayMode { get { return BackButtonDisplayMode.Hide; } }
	public virtual bool shouldPauseMainRender { get { return false; } }
	public virtual ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.Normal; } }

	public virtual void OnActivate()
	{
	}

	public virtual void OnDeactivate()
	{
	}

	public virtual void Preload()
	{
	}

	public virtual bool IsBlockingGoingBack(bool isPhysicalKey)
	{
		return false;
	}

	/// <summary>
	/// The back key: closes the context unless it blocks going back.
	/// </summary>
	public virtual bool OnEscape()
	{
		if (IsBlockingGoingBack(true))
		{
			return false;
		}
		Back();
		return true;
	}

	public void Back()
	{
		owner.Remove(this);
	}

	public void BringForwardByDepth()
	{
		transform.SetAsLastSibling();
	}
}
