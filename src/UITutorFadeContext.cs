using Utils;

/// <summary>
/// The tutorial's fade over the screens, leaving its targets uncovered.
/// </summary>
public class UITutorFadeContext : BaseContext
{
	public TipTargetList targets;
}
