/*
 * A dynamic model holding a race's summary.
 */
using DynamicModels;

namespace RaceResults
{
    public class RaceScores : DynamicModel
    {
        public RaceSummary raceSummary = new RaceSummary();
    }
}
