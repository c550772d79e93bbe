namespace UI.Context
{
	/// <summary>
	/// Where a context goes in the stack: above every context of a lower order.
	/// </summary>
	public enum ContextPreferredOrder
	{
		Normal,
		ModalWindow,
		AlwaysOnTop
	}
}
