/*
 * Small UI helpers: text is written only when it changes, loc tags are resolved through LocDB, and
 * SetActive ignores missing objects.
 */
using TMPro;
using UI.Previews;
using UnityEngine;
using UnityEngine.UI;

public static class UIUtils
{
	public static readonly Color successColor = new Color(0.3f, 0.85f, 0.3f);
	public static readonly Color failColor = new Color(0.9f, 0.25f, 0.2f);

	/// <summary>
	/// Unless updateIfEqual, a text already showing the value is left untouched.
	/// </summary>
	public static void SetText(TMP_Text text, string value, bool updateIfEqual = false)
	{
		if (updateIfEqual || text.text != value)
		{
			text.text = value;
		}
	}

	public static void SetTextLocTag(TMP_Text text, string locTag)
	{
		// A null tag clears the text instead of being looked up.
		SetText(text, locTag == null ? string.Empty : LocDB.Get(locTag));
	}

	public static void SetTextLocTagFormat(TMP_Text text, string locTag, params object[] args)
	{
		SetText(text, string.Format(LocDB.Get(locTag), args));
	}

	public static void SetActive(GameObject gameObject, bool value)
	{
		// Unity's overloaded equality also treats destroyed objects as null, so those are skipped
		// as well.
		if (gameObject != null)
		{
			gameObject.SetActive(value);
		}
	}

	public static void SetActive(Component component, bool value)
	{
		if (component != null)
		{
			component.gameObject.SetActive(value);
		}
	}

	public static string IntToStringAvoidAlloc(int value)
	{
		return value.ToString();
	}

	public static string IntToStringNonAlloc(int value)
	{
		return IntToStringAvoidAlloc(value);
	}

	public static IPreviewImageProvider LoadCarPreviewImage(int carId, Image image)
	{
		return new CarPreviewImageProvider(carId, image);
	}
}
