// Stand-in for UTNotifications' TimeUtils (the notifications plugin): the one conversion the game calls.
namespace UTNotifications
{
    public static class TimeUtils
    {
        public static long HoursToSeconds(float hours) { return (long)(hours * 3600); }
    }
}
