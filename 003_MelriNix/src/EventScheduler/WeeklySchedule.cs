/*
 * Weekly schedule: each recalculation adds seven days to the next invoke time, keeping its weekday
 * and clock time.
 */
using System;

namespace EventScheduler
{
    public class WeeklySchedule : Schedule
    {
        public WeeklySchedule(string name, DateTime startTime): base(name, startTime, ScheduleType.WEEKLY){}
        internal override void CalculateNextInvokeTime()
        {
            m_nextTime = m_nextTime.AddDays(7);
        }
    }
}
