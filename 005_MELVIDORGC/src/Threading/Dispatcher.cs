using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Enables you to process requests in a single thread.
    /// </summary>
    public class Dispatcher : IDisposable
    {
        /// <summary>
        /// The thread that reads and executes requests.
        /// </summary>
        private Thread m_ControlThread;

        /// <summary>
        /// The queue of non periodic requests.
        /// </summary>
        private RequestQueue<OneShotRequest> m_RequestQueue;

        /// <summary>
        /// The queue of periodic requests (sorted by time).
        /// </summary>
        private TimedRequestQueue m_PeriodicRequestQueue;

        /// <summary>
        /// Indicates whether both queues are empty.
        /// </summary>
        private ManualResetEvent m_EmptyEvent;

        /// <summary>
        /// Set to true to terminate the internal control thread.
        /// </summary>
        private volatile bool m_Terminated;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="dispatcherName">Name of the dispatcher.</param>
        public Dispatcher(string dispatcherName)
        {
            // All requests run on the one control thread, so delegates never run concurrently with
            // each other.
            m_RequestQueue = new RequestQueue<OneShotRequest>();
            m_PeriodicRequestQueue = new TimedRequestQueue();
            m_ControlThread = new Thread(ExecuteInControlThread);
            m_ControlThread.Priority = ThreadPriority.Normal;
            m_ControlThread.Name = dispatcherName;
            m_Terminated = false;
            // The event starts signaled because both queues start empty.
            m_EmptyEvent = new ManualResetEvent(true);
        }

        /// <summary>
        /// Start the dispatcher (queues that are empty)
        /// </summary>
        public void Start()
        {
            // The dispatcher passes itself as the thread argument because the thread procedure is
            // static.
            m_ControlThread.Start(this);
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Invokes a method on the thread controlling the serial port (especially to send commands).
        /// </summary>
        /// <param name="request">Delegate of the method to call.</param>
        /// <param name="args">Method arguments.</param>
        /// <returns>Result of the invoked method (object with return value if any, exception, completion signaling).</returns>
        public InvokeResult Invoke(DispatcherRequest request, params object[] args)
        {
            OneShotRequest oneTime = new OneShotRequest(request, args);
            // The request runs asynchronously; callers wait on the returned result.
            m_RequestQueue.Enqueue(oneTime);
            return oneTime.Result;
        }

        /// <summary>
        /// Invokes a method on the thread controlling the serial port (especially to send commands) periodically.
        /// </summary>
        /// <param name="period">Period duration.</param>
        /// <param name="startImmediately">True to start the period immediately, false to wait next period.</param>
        /// <param name="request">Delegate of the method to call.</param>
        /// <param name="args">Method arguments.</param>
        /// <returns>Result of the invoked method (signaling for cancellation, this method is called repeatedly)</returns>
        public InvokePeriodicallyResult InvokePeriodically(TimeSpan period, bool startImmediately, DispatcherRequest request, params object[] args)
        {
            PeriodicRequest periodReq = new PeriodicRequest(request, args, period, startImmediately);
            m_PeriodicRequestQueue.Enqueue(periodReq);
            return periodReq.Result;
        }

        /// <summary>
        /// Event raised when an exception is raised by the processed request.
        /// </summary>
        public event EventHandler<OnExceptionEventArgs> OnException;

        /// <summary>
        /// Raises the OnException event.
        /// </summary>
        /// <param name="ex">The exception which cause the method to be called.</param>
        public void DoOnException(System.Exception ex)
        {
            var handler = OnException;
            if (handler != null)
            {
                handler(this, new OnExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Wait till the end of all request.
        /// </summary>
        public void WaitForCompletion()
        {
            // The empty event is reset only after the control thread picks up work, so a call made
            // just after Invoke can return before that work starts.
            m_EmptyEvent.WaitOne();
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        /// <param name="cleanManaged">True to clean also managed code, false to clean unmanaged only.</param>
        protected virtual void Dispose(bool cleanManaged)
        {
            if (cleanManaged)
            {
                // The flag is volatile, so the loop sees it at its next check; each wait times out
                // after 100 ms.
                m_Terminated = true;
                if (m_ControlThread != null)
                {
                    // Join blocks until the final drain pass ends. Calling Dispose from the
                    // control thread itself would deadlock.
                    m_ControlThread.Join();
                }

                // The queues are disposed only after the thread stops, so no wait runs on a closed
                // handle.
                m_PeriodicRequestQueue.Dispose();
                m_RequestQueue.Dispose();
                m_EmptyEvent.Close();
            }
        }

        /// <summary>
        /// Execute in control thread.
        /// </summary>
        /// <param name="obj">Object to deal.</param>
        private static void ExecuteInControlThread(object obj)
        {
            Dispatcher td = (Dispatcher)obj;
            while (!td.m_Terminated)
            {
                td.DoOnce();
            }

            // After the termination signal, the control thread is no more waiting
            // So the remaining requests are executed before shutdown.
            td.DoOnce();
            while (td.ProcessNextRequest())
            {
            }
        }

        /// <summary>
        /// Do something.
        /// </summary>
        private void DoOnce()
        {
            // Will be true if one of the two queue receive a new element
            WaitAnyResult result = WaitAny();

            // When both queues are ready, both are served in the same pass, one-shot first.
            if ((result & WaitAnyResult.OneShotRequest) == WaitAnyResult.OneShotRequest)
            {
                m_EmptyEvent.Reset();
                ProcessNextRequest();
            }

            if ((result & WaitAnyResult.PeriodicRequest) == WaitAnyResult.PeriodicRequest)
            {
                m_EmptyEvent.Reset();
                ProcessNextPeriodicRequest();
            }

            // The empty event is set only when a pass finds both queues empty.
            if (result == WaitAnyResult.None)
            {
                m_EmptyEvent.Set();
            }
        }

        /// <summary>
        /// Process top request in the non periodic queue
        /// </summary>
        /// <returns>True if other request(s) remain.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The executed request is outside of the scope of this framework, then any kind of exception can be raised")]
        private bool ProcessNextRequest()
        {
            OneShotRequest req = m_RequestQueue.Dequeue();
            if (req != null)
            {
                try
                {
                    req.DoRequest();
                }
                catch (System.Exception ex)
                {
                    // Exceptions are reported through the event and are also stored on the
                    // caller's result.
                    DoOnException(ex);
                }
            }

            // The return value shows whether a request was processed, not whether others remain.
            return req != null;
        }

        /// <summary>
        /// Process top request in the periodic queue.
        /// </summary>
        /// <returns>True if other request(s) remain.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The executed request is outside of the scope of this framework, then any kind of exception can be raised")]
        private bool ProcessNextPeriodicRequest()
        {
            PeriodicRequest periodReq = m_PeriodicRequestQueue.Dequeue();
            if (periodReq != null)
            {
                try
                {
                    periodReq.DoRequest();
                }
                catch (System.Exception ex)
                {
                    DoOnException(ex);
                }

                // A canceled request is dropped instead of re-queued; a failing one is re-queued.
                if (!periodReq.Canceled)
                {
                    m_PeriodicRequestQueue.Enqueue(periodReq);
                }
            }

            return periodReq != null;
        }

        /// <summary>
        /// Wait until at least one of the queue is not empty.
        /// </summary>
        /// <returns>WaitAnyResult, None if the two queues are empty.</returns>
        private WaitAnyResult WaitAny()
        {
            // The 100 ms timeout bounds how long termination takes to notice. The actual state is
            // read again right after the wait.
            WaitHandle.WaitAny(new WaitHandle[] { m_RequestQueue.Handle, m_PeriodicRequestQueue.Handle }, 100, false);
            WaitAnyResult result = WaitAnyResult.None;
            if (m_RequestQueue.Handle.WaitOne(0, false))
            {
                result |= WaitAnyResult.OneShotRequest;
            }

            if (m_PeriodicRequestQueue.Handle.WaitOne(0, false))
            {
                result |= WaitAnyResult.PeriodicRequest;
            }

            return result;
        }
    }
}
