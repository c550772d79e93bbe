using UnityEngine;
using Utils;

/// <summary>
/// Background panel for race results, with no behaviour beyond BaseContext.
/// </summary>
public class UIRaceResultsBgContext : BaseContext
{
    public UIRaceResultsBgContext()
    {
    }

    /// <summary>
    /// Leaving the results returns to the map.
    /// </summary>
    public override bool OnEscape()
    {
        States.Change<WorldMapState>();
        return true;
    }
}
