/*
 * An exception whose only content is the message passed to its constructor.
 */
using System;


namespace EventScheduler
{
    public class SchedulerException : System.Exception
    {

        public SchedulerException
            (string
             msg)
            : base(msg)
        {
        }
    }
}
