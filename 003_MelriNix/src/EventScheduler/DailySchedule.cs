/*
 * Daily schedule: each recalculation moves the next invoke time one day ahead, and keeps adding
 * days while the base class rejects the weekday.
 */
using System;

namespace EventScheduler
{
    public class DailySchedule : Schedule
    {
        public DailySchedule(string name, DateTime startTime): base(name, startTime, ScheduleType.DAILY){}

        internal override void CalculateNextInvokeTime()
        {
            m_nextTime = m_nextTime.AddDays(1);
            while (!CanInvokeOnNextWeekDay())
            {
                m_nextTime = m_nextTime.AddDays(1);
            } 
        }
    }
}
