/*
 * Race summary data: the maximum speed in km/h.
 */
namespace RaceResults
{
    public class RaceSummary
    {
        public float maxSpeedKph;
    }
}
