using System;
using System.Collections.Generic;
using System.Threading;

namespace EventScheduler
{
    /// <summary>
    /// Keeps the schedules of the program and fires each one when its next invoke time has come.
    /// A timer checks them every second once Start has been called.
    /// </summary>
    public static class Scheduler
    {
        private static readonly List<Schedule> m_schedules = new List<Schedule>();
        private static readonly object m_checking = new object();
        private static Timer m_timer;

        public static event SchedulerEventDelegate SchedulerEvent;

        /// <summary>Adds a schedule; its start time must not lie in the past.</summary>
        public static void AddSchedule(Schedule schedule)
        {
            if (schedule.StartTime < DateTime.Now)
            {
                throw new SchedulerException("The start time of schedule " + schedule.Name + " has passed");
            }
            lock (m_schedules)
            {
                m_schedules.Add(schedule);
            }
            RaiseEvent(SchedulerEventType.CREATED, schedule.Name);
        }

        public static void RemoveSchedule(string name)
        {
            int removed;
            lock (m_schedules)
            {
                removed = m_schedules.RemoveAll(s => s.Name == name);
            }
            if (removed > 0)
            {
                RaiseEvent(SchedulerEventType.DELETED, name);
            }
        }

        /// <summary>The schedule of that name, or null.</summary>
        public static Schedule GetSchedule(string name)
        {
            lock (m_schedules)
            {
                return m_schedules.Find(s => s.Name == name);
            }
        }

        /// <summary>Fires every schedule whose next invoke time is at or before now.</summary>
        public static void CheckSchedules(DateTime now)
        {
            List<Schedule> due;
            lock (m_schedules)
            {
                due = m_schedules.FindAll(s => s.NextInvokeTime <= now);
            }
            foreach (Schedule schedule in due)
            {
                schedule.TriggerEvents(now);
                RaiseEvent(SchedulerEventType.INVOKED, schedule.Name);
            }
        }

        /// <summary>Starts the timer; a check still running makes the next tick pass.</summary>
        public static void Start()
        {
            if (m_timer != null)
            {
                return;
            }
            m_timer = new Timer(state =>
            {
                if (!Monitor.TryEnter(m_checking))
                {
                    return;
                }
                try
                {
                    CheckSchedules(DateTime.Now);
                }
                finally
                {
                    Monitor.Exit(m_checking);
                }
            }, null, 1000, 1000);
        }

        private static void RaiseEvent(SchedulerEventType type, string name)
        {
            SchedulerEventDelegate handler = SchedulerEvent;
            if (handler != null)
            {
                handler(type, name);
            }
        }
    }
}
