using System;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Object that holds request call parameters and a duration between call.
    /// </summary>
    public sealed class PeriodicRequest
    {
        /// <summary>
        /// Result object of the periodic request (to cancel it).
        /// </summary>
        private InvokePeriodicallyResult m_Result;

        /// <summary>
        /// Request period.
        /// </summary>
        private TimeSpan m_Period;

        /// <summary>
        /// Method to call.
        /// </summary>
        private DispatcherRequest m_Request;

        /// <summary>
        /// Arguments of the method to call.
        /// </summary>
        private object[] m_RequestArgs;

        /// <summary>
        /// Indicates whether the periodic request is cancelled.
        /// </summary>
        private volatile bool m_Canceled;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="args">Request arguments.</param>
        /// <param name="period">Period between requests.</param>
        /// <param name="startImmediately">True to start period immediately, false to wait before starting period.</param>
        public PeriodicRequest(DispatcherRequest request, object[] args, TimeSpan period, bool startImmediately)
        {
            // The first run time is fixed at construction, not when the request is queued.
            Time = startImmediately ? DateTime.Now : DateTime.Now + period;
            m_Result = new InvokePeriodicallyResult(this);
            m_Period = period;
            m_Request = request;
            m_RequestArgs = args;
            m_Canceled = false;
        }

        /// <summary>
        /// Gets the Result object.
        /// </summary>
        public InvokePeriodicallyResult Result
        {
            get
            {
                return m_Result;
            }
        }

        /// <summary>
        /// Execute the request if not cancelled.
        /// </summary>
        public void DoRequest()
        {
            // A canceled request skips the delegate and keeps its old Time.
            if (!Canceled)
            {
                // The next run is measured from the start of this run, so the delegate's own
                // duration does not stretch the period.
                DateTime startTime = DateTime.Now;
                try
                {
                    m_Request(m_RequestArgs);
                }
                catch (System.Exception)
                {
                    // Time is advanced on failure too, so a failing request does not run again at
                    // once.
                    UpdateTime(startTime);
                    throw;
                }

                UpdateTime(startTime);
            }
        }

        /// <summary>
        /// Cancel this request.
        /// </summary>
        public void Cancel()
        {
            m_Canceled = true;
        }

        /// <summary>
        /// Gets a value indicating whether is time or cancellation signaled.
        /// </summary>
        public bool IsTimeOrCanceled()
        {
            // A canceled request counts as due so it can be dequeued and dropped without waiting.
            return Canceled || DateTime.Now >= Time;
        }

        /// <summary>
        /// Gets a value indicating whether the request is canceled.
        /// </summary>
        public bool Canceled
        {
            get
            {
                return m_Canceled;
            }
        }

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Update the time stamp.
        /// </summary>
        /// <param name="start">Start time before the request execution.</param>
        private void UpdateTime(DateTime start)
        {
            // If a run takes longer than the period, the new Time is already past and the request
            // is due at once.
            Time = start + m_Period;
        }
    }
}
