/*
 * Schedule kinds, scheduler event kinds, and callback signatures that receive the affected
 * schedule's name.
 */
namespace EventScheduler
{
    public enum ScheduleType { ONETIME, INTERVAL, DAILY, WEEKLY, MONTHLY};
    public enum SchedulerEventType { CREATED, DELETED, INVOKED};



    public delegate void SchedulerEventDelegate(SchedulerEventType type, string scheduleName);
    public delegate void Invoke(string scheduleName);
}
