using System;

namespace EventScheduler
{
    /// <summary>
    /// One named schedule: it fires OnTrigger at NextInvokeTime, then moves that time on as its
    /// kind says.
    /// </summary>
    public abstract class Schedule
    {
        protected DateTime m_nextTime;

        public event Invoke OnTrigger;

        protected Schedule(string name, DateTime startTime, ScheduleType type)
        {
            Name = name;
            StartTime = startTime;
            Type = type;
            m_nextTime = startTime;
        }

        public string Name { get; private set; }
        public DateTime StartTime { get; private set; }
        public ScheduleType Type { get; private set; }
        public DateTime NextInvokeTime { get { return m_nextTime; } }

        internal abstract void CalculateNextInvokeTime();

        /// <summary>Every day of the week is allowed.</summary>
        protected bool CanInvokeOnNextWeekDay()
        {
            return true;
        }

        /// <summary>Fires the schedule and moves its next time past now.</summary>
        internal void TriggerEvents(DateTime now)
        {
            if (OnTrigger != null)
            {
                OnTrigger(Name);
            }
            while (m_nextTime <= now)
            {
                CalculateNextInvokeTime();
            }
        }
    }
}
