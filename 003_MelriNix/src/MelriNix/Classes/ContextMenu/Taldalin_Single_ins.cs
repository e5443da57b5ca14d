using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelriNix.Classes.ContextMenu
{
    /// <summary>
    /// Single-instance guard built on a named auto-reset event that all processes open by the same
    /// name.
    /// </summary>
    public static class Taldalin_Single_ins
    {
        /// <summary>
        /// This is used to send a message to an 'other' window to state 
        /// that a new process is trying to start.
        /// We need this as there is no point starting a new one.
        /// 
        /// As the tray app intialises it creates a thread to wait
        /// on the EventWaitHandle for this event.
        /// The hanle itself is shared as it is Auto Reset and a process local to the
        /// server and test app.
        ///
        /// When a new process is trying  to start it will look for the running process, 
        /// attach to the EventWaitHandle and trigger the Set method.
        /// Then immediately close down.
        ///
        /// The thread then stops waiting and informs the server applicaiton to 
        /// do what ever is needed. In this case set the main window visable again !
        /// </summary>
        private static string SingleAppComEventName;

        /// <summary>
        /// The bg thread that sits in a message loop effectively
        /// waiting to get a signal that another app has tried to start
        /// </summary>
        private static BackgroundWorker singleAppComThread;

        /// <summary>
        /// Used in the interapp comms thread to wake up whenever the trappedEvent is
        /// 'singled'  
        /// </summary>
        private static EventWaitHandle threadComEvent;

        /// <summary>
        /// Kept in a static field so the object stays reachable; its finalizer calls Cleanup when
        /// it is finalized.
        /// </summary>
        private static CleanupCode cleanupCode;

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);


        #region private methods

        /// <summary>
        /// Tidy up for the communications thread
        /// </summary>
        private static void Cleanup()
        {
            // CancelAsync only requests a stop. The worker sees it at most one second later, after
            // its WaitAny timeout.
            if (singleAppComThread != null)
            {
                singleAppComThread.CancelAsync();
            }

            if (threadComEvent != null)
            {
                threadComEvent.Close();
            }
        }

        /// <summary>
        /// If another copy of the application is already running gets the event handle used to
        /// trigger the startup of that app. Otherwise returns false to indcate that this is the only 
        /// instance. If it is the only instance it creates the thread nsed to respond to further instance 
        /// startups.
        /// </summary>
        public static bool CheckForOtherApp(string uniqueName)
        {
            // Stored before OpenExisting so that the same name is used to create the event when
            // none exists yet.
            SingleAppComEventName = uniqueName;
            try
            {
                //use an EventWaitHandle to check if an app is already running. 
                threadComEvent = EventWaitHandle.OpenExisting(SingleAppComEventName);

                //Opened Ok,sowe have another instance running; trigger it to wake up using the EvenWaitHandle
                //triggers the first app to wake from a WaitOne() on the same event name.
                threadComEvent.Set();

                //Because we have the EventWaitHandle bjecrt we might as well be good and close it down now!
                threadComEvent.Close();

                //return true to caller to indicate another instance so it can 
                //close it's self down!
                return true;
            }
            catch
            {
            }

            //If we are here - no other apps running so start the inetr app communications system so that
            //if a new process detected on a startup request it can be intercepted

            threadComEvent = new EventWaitHandle(false, EventResetMode.AutoReset, SingleAppComEventName);

            // Only the first instance reaches this point, so only it owns the event, the worker
            // and the finalizer hook.
            cleanupCode = new CleanupCode();

            CreateInterAppComThread();

            return false;
        }

        /// <summary>
        /// Nne of the greatest issues with using a thread is how to signal it to close down noramlly
        /// when using a message loop that is buiried inside it.
        /// </summary>
        private static void CreateInterAppComThread()
        {
            singleAppComThread = new BackgroundWorker();
            singleAppComThread.WorkerReportsProgress = false;
            singleAppComThread.WorkerSupportsCancellation = true;
            singleAppComThread.DoWork += new DoWorkEventHandler(singleAppComThread_DoWork);
            singleAppComThread.RunWorkerAsync();
        }

        private static void singleAppComThread_DoWork(object sender, DoWorkEventArgs e)
        {
            //need a worker event to pass back in so we can 
            // react to worer being requested to stop!
            BackgroundWorker bw = sender as BackgroundWorker;

            //this Wait handle makes the background thread wait until..
            // Wake up if Trapped Event happens or 1 second passes..
            // Check for cancellation and loop again
            WaitHandle[] blockOn = new WaitHandle[]{
threadComEvent
                                         };
            // The loop ends only through CancelAsync. The 1000 ms wait limits how long a cancel
            // request goes unseen.
            while (!bw.CancellationPending)
            {
                //if timeout occurd (1 second) - go round loop again looking
                //for a cancellation

                //if trapped event happend - re-show the servers form
                if ((WaitHandle.WaitAny(blockOn, 1000) == 0))
                {
                    // OpenForms[0] is taken to be the main form. If no form is open, the signal is
                    // lost, because the auto-reset event has already cleared.
                    if (Application.OpenForms.Count > 0)
                    {
                        Form frmMain = Application.OpenForms[0];
                        
                        // Invoke runs ThreadFormVisable on the form's UI thread and blocks this
                        // worker until it returns, because forms must be touched from their own
                        // thread.
                        frmMain.Invoke(new SetFormVisableDelegate(ThreadFormVisable), new object[] { frmMain });
                    }
                }
            }
        }
        /// <summary>
        /// Simple thread method to set the server's main form to be visibel again.
        /// Needed so we don't upset the main UI thread.
        /// </summary>
        /// <param name="frm"></param>
        private delegate void SetFormVisableDelegate(Form frm);
        private static void ThreadFormVisable(Form frm)
        {
            if (frm != null)
            {
                // Visible and WindowState are set before SetForegroundWindow so that a hidden or
                // minimized window is brought forward at normal size.
                frm.Visible = true;
                frm.WindowState = FormWindowState.Normal;
                frm.Show();
                Taldalin_Single_ins.SetForegroundWindow(frm.Handle);
            }
        }

        #endregion



        private class CleanupCode
        {
            ~CleanupCode()
            {
                Cleanup();
            }
        }
    }
}
