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
}
