/// <summary>
/// Whether a back button is hidden or shown.
/// </summary>
public enum BackButtonDisplayMode
{
	Hide,
	Show
}
