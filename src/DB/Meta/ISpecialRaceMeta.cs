/*
 * Contract for special race meta: two minute-based durations, a list of maximum available race
 * counts, and stage info per level.
 */
using System.Collections.Generic;
using DB.Meta.SmallSerializables;

namespace DB.Meta
{
    public interface ISpecialRaceMeta
    {
        int availableTimeMinutesGetter { get; }
        int lifeTimeMinutesGetter { get; }
        List<SpecialRaceMaxNumberOfAvailableRaces> maxNumberOfAvailableRacesGetter { get; }

        List<SpecialRaceStageInfo> GetStagesInfo(int level);
    }
}
