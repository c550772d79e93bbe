/*
 * Event data holding the free and maximum car service mechanic counts.
 */
namespace Utils.CustomEvents
{
    public struct CarServiceMechanicsCountChangedEvent
    {
        public int freeCount;
        public int maxCount;
    }
}
