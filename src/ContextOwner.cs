/*
 * Get loads a context's prefab from Resources by type name, injects it and caches it inactive.
 * Push keeps the stack ordered by preferredDisplayOrder and reorders sibling transforms to match.
 * The substitute variants take contexts off without forgetting them and record them against the
 * new context, so a later Remove for good pushes them back.
 */
using System;
using System.Collections.Generic;
using UI.Context;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stack of screens. Each context type has one instance, made from its prefab on first use.
/// A context pushed in place of others brings them back when it is removed for good; replaced or
/// hidden in turn, it keeps them until then.
/// </summary>
public class ContextOwner : MonoBehaviour
{
	public Graphic canvas;
	public int lockCount { get; set; }

	/// <summary>
	/// Bottom to top; sorted by preferredDisplayOrder, newer contexts above older ones of the same
	/// order.
	/// </summary>
	readonly List<BaseContext> m_stack = new List<BaseContext>();
	readonly Dictionary<Type, BaseContext> m_contexts = new Dictionary<Type, BaseContext>();
	/// <summary>
	/// For each context pushed in place of others, the contexts it removed, pushed again when it
	/// leaves for good.
	/// </summary>
	readonly Dictionary<BaseContext, List<BaseContext>> m_substituted = new Dictionary<BaseContext, List<BaseContext>>();

	public T Get<T>() where T : BaseContext
	{
		BaseContext context;
		if (!m_contexts.TryGetValue(typeof(T), out context))
		{
			// The prefab must lie in a Resources folder under the type's own name.
			context = Instantiate(Resources.Load<T>(typeof(T).Name), transform);
			context.owner = this;
			DI.DependencyInjector.MakeDependenciesInjected(context);
			// Starts inactive so it stays hidden until pushed.
			context.gameObject.SetActive(false);
			m_contexts[typeof(T)] = context;
		}
		return (T)context;
	}

	public T Preload<T>() where T : BaseContext
	{
		T context = Get<T>();
		context.Preload();
		return context;
	}

	public T Push<T>() where T : BaseContext
	{
		T context = Get<T>();
		Push(context);
		return context;
	}

	void Push(BaseContext context)
	{
		// Removing first makes a repeated push move the context instead of listing it twice; this
		// removal is for good, so a context pushed again brings back what it had substituted.
		Remove(context);
		// Goes after the last context of equal or lower order; example: orders 0, 0, 5 and a new 0
		// gives index 2, below the 5; with none lower, index 0.
		int index = m_stack.FindLastIndex(c => c.preferredDisplayOrder <= context.preferredDisplayOrder) + 1;
		m_stack.Insert(index, context);
		// Sibling order is rewritten to match the stack, so contexts higher in the stack draw on
		// top.
		foreach (BaseContext c in m_stack)
		{
			c.transform.SetAsLastSibling();
		}
		context.gameObject.SetActive(true);
		context.OnActivate();
	}

	public TNew SubstitutePush<TOld, TNew>() where TOld : BaseContext where TNew : BaseContext
	{
		return SubstituteMultipleAndPush<TNew>(typeof(TOld));
	}

	public T SubstituteMultipleAndPush<T>(params Type[] types) where T : BaseContext
	{
		return SubstituteAndPush<T>(m_stack.FindAll(c => Array.IndexOf(types, c.GetType()) >= 0));
	}

	public T HideStackAndPush<T>() where T : BaseContext
	{
		return SubstituteAndPush<T>(new List<BaseContext>(m_stack));
	}

	T SubstituteAndPush<T>(List<BaseContext> substituted) where T : BaseContext
	{
		foreach (BaseContext c in substituted)
		{
			// Taken off not for good, so anything they had substituted stays recorded.
			Remove(c, false);
		}
		T context = Push<T>();
		// Replaces any earlier record for this context.
		m_substituted[context] = substituted;
		return context;
	}

	public void UnsafeRemove<T>() where T : BaseContext
	{
		BaseContext context;
		if (m_contexts.TryGetValue(typeof(T), out context))
		{
			Remove(context);
		}
	}

	public void Pop()
	{
		if (m_stack.Count > 0)
		{
			Remove(m_stack[m_stack.Count - 1]);
		}
	}

	public void Remove(BaseContext context, bool forGood = true)
	{
		// A context not on the stack is ignored, so a second removal does nothing.
		if (!m_stack.Remove(context))
		{
			return;
		}
		context.OnDeactivate();
		context.gameObject.SetActive(false);

		List<BaseContext> substituted;
		if (forGood && m_substituted.TryGetValue(context, out substituted))
		{
			m_substituted.Remove(context);
			foreach (BaseContext c in substituted)
			{
				// Each comes back through Push, landing at its display-order position.
				Push(c);
			}
		}
	}

	public bool IsActive<T>() where T : BaseContext
	{
		BaseContext context;
		return m_contexts.TryGetValue(typeof(T), out context) && m_stack.Contains(context);
	}

	/// <summary>
	/// The context on top; without includeAlwaysOnTop, contexts kept always on top are passed over.
	/// </summary>
	public BaseContext GetTopContextItem(bool includeAlwaysOnTop = true)
	{
		// Returns null on an empty stack, or when only always-on-top contexts remain and they are
		// passed over.
		for (int i = m_stack.Count - 1; i >= 0; i--)
		{
			if (includeAlwaysOnTop || m_stack[i].preferredDisplayOrder != ContextPreferredOrder.AlwaysOnTop)
			{
				return m_stack[i];
			}
		}
		return null;
	}
}
