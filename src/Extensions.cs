/*
 * Shared extension helpers: null-tolerant delegate calls, empty checks, space-grouped number text,
 * list picks, single-instance setup for components, component lookup and small UI changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
	/// <summary>
	/// Lets events with no subscribers be raised without a null check at each call site.
	/// </summary>
	public static void Call(this Action action)
	{
		if (action != null)
		{
			action();
		}
	}

	public static void Call<T>(this Action<T> action, T arg)
	{
		if (action != null)
		{
			action(arg);
		}
	}

	public static bool IsNullOrEmtpy(this string value)
	{
		return string.IsNullOrEmpty(value);
	}

	public static bool IsNullOrEmtpy<T>(this ICollection<T> collection)
	{
		// A null collection counts as empty.
		return collection == null || collection.Count == 0;
	}

	/// <summary>
	/// Thousands split by spaces: 1 250 000.
	/// </summary>
	public static string FormatNumber(this int value)
	{
		// Negative values keep their sign: -1500 gives -1 500.
		return value.ToString("#,0", new NumberFormatInfo { NumberGroupSeparator = " " });
	}

	public static string FormatCash(this int value)
	{
		return value.FormatNumber();
	}

	public static string IntToStringAvoidAlloc(this int value)
	{
		return UIUtils.IntToStringAvoidAlloc(value);
	}

	public static string IntToStringNonAlloc(this int value)
	{
		return UIUtils.IntToStringNonAlloc(value);
	}

	public static T RandomItem<T>(this List<T> list)
	{
		// Unity's integer Range excludes its max, so every index can be picked; an empty list
		// throws.
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public static T PopAt<T>(this List<T> list, int index)
	{
		T item = list[index];
		list.RemoveAt(index);
		return item;
	}

	/// <summary>
	/// For a component's static instance set in Awake: a second instance is an error and is
	/// destroyed, the first one stays.
	/// </summary>
	public static T InitIntstance<T>(this T component, T instance) where T : MonoBehaviour
	{
		// Returns what the static field should hold: the existing instance if another one is set,
		// otherwise this component.
		if (instance != null && instance != component)
		{
			Debug.LogError("Second instance of " + typeof(T).Name, component);
			// Only the component is destroyed, not its GameObject.
			UnityEngine.Object.Destroy(component);
			return instance;
		}
		return component;
	}

	/// <summary>
	/// For OnDestroy: the instance is cleared only when it is this component.
	/// </summary>
	public static T ReleaseIntstance<T>(this T component, T instance) where T : MonoBehaviour
	{
		// Returning the given instance unchanged keeps the live one set when another component is
		// destroyed.
		return instance == component ? null : instance;
	}

	public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
	{
		T component = gameObject.GetComponent<T>();
		return component != null ? component : gameObject.AddComponent<T>();
	}

	public static T GetOrAddComponent<T>(this Component component) where T : Component
	{
		return component.gameObject.GetOrAddComponent<T>();
	}

	public static T GetExistingComponent<T>(this Component component) where T : Component
	{
		T found = component.GetComponent<T>();
		if (found == null)
		{
			// Still returns null after logging, so callers must handle a missing component.
			Debug.LogError(typeof(T).Name + " not found on " + component.name, component);
		}
		return found;
	}

	public static float GetWidth(this RectTransform rectTransform)
	{
		return rectTransform.rect.width;
	}

	public static float GetHeight(this RectTransform rectTransform)
	{
		return rectTransform.rect.height;
	}

	public static void SetAlpha(this Graphic graphic, float alpha)
	{
		// Color is a struct, so it is copied, changed and assigned back.
		Color color = graphic.color;
		color.a = alpha;
		graphic.color = color;
	}

	public static void SetTextLocTagFormat(this TMP_Text text, string locTag, params object[] args)
	{
		UIUtils.SetTextLocTagFormat(text, locTag, args);
	}
}
