/*
 * Read-only shortcut to the last stage kept in RaceContextData.
 */
using DB.Meta;

public static class UserSettings
{
    public static StageMetaGrom lastStage
    {
        get { return RaceContextData.lastStage; }
    }
}
