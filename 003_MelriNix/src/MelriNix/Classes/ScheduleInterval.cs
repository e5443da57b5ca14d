/*
 * Repeat intervals for schedules, numbered 0 to 2 from day to month.
 */
namespace MelriNix.Classes
{
    public enum ScheduleInterval
    {
        EveryDay = 0,
        EveryWeek = 1,
        EveryMonth = 2
    }
}
