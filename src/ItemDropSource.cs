/*
 * Builds string tags naming where a drop came from by joining a constant prefix with an id. A
 * first-try stage gets the empty tag, which is null.
 */
using DB.Meta;

public class ItemDropSource
{
    public const string LEVEL_UP = "LEVEL_UP";
    public const string CONTAINER = "CONTAINER";
    public const string STAGE = "STAGE";

    public static string GetEmptyTag()
    {
        return null;
    }

    public static string GetContainerTag(string containerStringId)
    {
        // Has no separator, so container "abc" gives "CONTAINERabc".
        return CONTAINER + containerStringId;
    }

    public static string GetStageTag(RaceType raceType, int stageId, bool isFirstTry)
    {
        if (isFirstTry)
        {
            return GetEmptyTag();
        }
        else
        {
            // The enum is appended by its name, so a Duel race on stage 12 gives "STAGEDuel12".
            return STAGE + raceType + stageId;
        }
    }

    public static string GetStageTag(RaceType raceType, string stageId, bool isFirstTry)
    {
        if (isFirstTry)
        {
            return GetEmptyTag();
        }
        else
        {
            return STAGE + raceType + stageId;
        }
    }
}
