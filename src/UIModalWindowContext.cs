/*
 * The static Show methods push a window on the owner and localize the message before
 * ShowPreformattedMessage. Caption and button labels stay loc tags until Set resolves them. Awake
 * wires yes to onYes and both no and the cross to onNo, so the cross counts as no. Each Set
 * replaces the stored callbacks.
 */
using System;
using TMPro;
using UI.Context;
using UnityEngine.UI;

/// <summary>
/// A message with up to two buttons; a button closes the window, then runs its callback.
/// </summary>
public class UIModalWindowContext : BaseContext
{
	public TextMeshProUGUI captionText;
	public TextMeshProUGUI messageText;
	public Button yesButton;
	public TextMeshProUGUI yesText;
	public Button noButton;
	public TextMeshProUGUI noText;
	public Button crossCloseButton;

	Action m_onYes;
	Action m_onNo;

	public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

	void Awake()
	{
		yesButton.onClick.AddListener(() => Close(m_onYes));
		noButton.onClick.AddListener(() => Close(m_onNo));
		crossCloseButton.onClick.AddListener(() => Close(m_onNo));
	}

	/// <summary>
	/// Yes-only window with a callback: no is null, so the no button is hidden and the cross gets
	/// no callback.
	/// </summary>
	public static UIModalWindowContext Show(ContextOwner owner, string caption, string message, string yes, Action onYes)
	{
		return Show(owner, caption, message, yes, null, onYes);
	}

	public static UIModalWindowContext Show(ContextOwner owner, string caption, string message, string yes, string no = null, Action onYes = null, Action onNo = null)
	{
		return ShowPreformattedMessage(owner, caption, LocDB.Get(message), yes, no, onYes, onNo);
	}

	/// <summary>
	/// Takes a single format argument and no onNo, so the no button and the cross close without a
	/// callback.
	/// </summary>
	public static UIModalWindowContext ShowFormat(ContextOwner owner, string caption, string message, string yes, string no, object arg, Action onYes = null)
	{
		return ShowPreformattedMessage(owner, caption, string.Format(LocDB.Get(message), arg), yes, no, onYes);
	}

	public static UIModalWindowContext ShowPreformattedMessage(ContextOwner owner, string caption, string message, string yes, string no, Action onYes = null, Action onNo = null)
	{
		UIModalWindowContext window = owner.Push<UIModalWindowContext>();
		window.Set(caption, message, yes, no, onYes, onNo);
		return window;
	}

	protected void Set(string caption, string message, string yes, string no, Action onYes, Action onNo)
	{
		UIUtils.SetTextLocTag(captionText, caption);
		UIUtils.SetText(messageText, message);
		UIUtils.SetTextLocTag(yesText, yes);
		UIUtils.SetTextLocTag(noText, no);
		// A button without a text is not shown.
		UIUtils.SetActive(yesButton, yes != null);
		UIUtils.SetActive(noButton, no != null);
		// Set turns the cross on for every window; call HideCrossCloseButton after Show to remove
		// it.
		UIUtils.SetActive(crossCloseButton, true);
		m_onYes = onYes;
		m_onNo = onNo;
	}

	public void HideCrossCloseButton()
	{
		UIUtils.SetActive(crossCloseButton, false);
	}

	void Close(Action callback)
	{
		// Back comes first, so the window is gone before the callback runs, even if the callback
		// opens another window.
		Back();
		callback.Call();
	}
}
