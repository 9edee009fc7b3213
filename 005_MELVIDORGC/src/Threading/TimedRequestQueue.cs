/*
 * Keeps PeriodicRequest objects in a linked list sorted by Time, and sets a manual-reset event
 * once the earliest one reports IsTimeOrCanceled. Enqueue inserts in time order and rearms a
 * one-shot timer when the new request becomes the head. The timer callback either rearms for the
 * time still left or sets the event. A consumer waits on Handle and then calls Dequeue, which
 * removes the head only if it is ready, resets the event and rearms the timer for the next head.
 * All list and timer access happens under one lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Sorted collection of <see cref="PeriodicRequest">PeriodicRequest</see> objects.
    /// </summary>
    /// <remarks>
    /// <para>This class is thread-safe.</para>
    /// </remarks>
    internal sealed class TimedRequestQueue : IDisposable
    {
        private LinkedList<PeriodicRequest> m_List;
        private ManualResetEvent m_RequestReadyEvent;
        private object m_Lock;
        private Timer m_Timer;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TimedRequestQueue()
        {
            this.m_List = new LinkedList<PeriodicRequest>();
            this.m_RequestReadyEvent = new ManualResetEvent(false);
            this.m_Lock = new object();
            this.m_Timer = new Timer(OnTimer, this, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Adds a <see cref="PeriodicRequest">PeriodicRequest</see> to the queue.
        /// </summary>
        public void Enqueue(PeriodicRequest request)
        {
            lock (this.m_Lock)
            {
		// Finds the first node with a strictly later time, so a request goes after existing ones
		// with an equal time. For example, adding time 2 to the times 1, 2, 2, 3 inserts it just
		// before 3, so equal times keep their arrival order.
		var nextRequest = this.FindNextRequestAfter(request.Time);

                if (nextRequest != null)
                {
                    this.m_List.AddBefore(nextRequest, request);
                }
                else
                {
                    this.m_List.AddLast(request);
                }

                //Note: The timer is updated when the update request
                // is the nearest request (so we woun't have to wait until requesst ceppllation) 
                if (this.m_List.First.Value == request)
                {
                    this.SetupTimer();
                }

            }
        }

        public PeriodicRequest Dequeue()
        {
            PeriodicRequest request = null;

            // Perform the check-and-remove operation in a lock to prevent
            // a request that has been canceled just after this check from
            // being deleted.
            lock (this.m_Lock)
            {
                // Only the head is checked: null is returned when the list is empty or the head's
                // IsTimeOrCanceled is false, even if a later node would pass.
                if (this.m_List.Count > 0 && this.m_List.First.Value.IsTimeOrCanceled())
                {
                    request = this.m_List.First.Value;
                    this.m_List.RemoveFirst();
                    // The event is reset before the timer is rearmed. If the new head is already
                    // due, SetupTimer arms a zero timeout, so the callback sets the event again
                    // almost at once.
                    this.m_RequestReadyEvent.Reset();
                    this.SetupTimer();
                }
            }

            return request;
        }

        public WaitHandle Handle
        {
            get
            {
                return this.m_RequestReadyEvent;
            }
        }

        public void Dispose()
        {
	    lock (this.m_Lock)
            {
                this.m_Timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.m_Timer.Dispose();
                this.m_List.Clear();
            }
            // The event is closed after the timer has been stopped and disposed under the lock.
            this.m_RequestReadyEvent.Close();
        }

        /// <summary>
        /// Runs on a thread-pool thread. The state argument is the queue itself, passed in the
        /// constructor, which lets this static callback reach the instance.
        /// </summary>
        private static void OnTimer(object arg)
        {
	    var self = (TimedRequestQueue)arg;

            lock (self.m_Lock)
            {
                if (self.m_List.Count > 0)
                {
                    // If the head is not ready yet, for example because the timer fired early or
                    // the head changed, the timer is rearmed instead of signalling.
                    if (!self.m_List.First.Value.IsTimeOrCanceled())
                    {
                        self.SetupTimer();
                    }
                    else
                    {
                        self.m_RequestReadyEvent.Set();
                    }
                }
            }
        }

        private void SetupTimer()
        {
            if (this.m_List.Count == 0)
            {
                return;
            }

            // Uses local time, so request Time values are compared against DateTime.Now.
            DateTime now = DateTime.Now;
            TimeSpan timeout;
            if (this.m_List.First.Value.Time > now)
            {
                timeout = this.m_List.First.Value.Time - now;
            }
            else
            {
                // A head whose time has already passed gets a zero timeout, so the callback runs
                // immediately.
                timeout = new TimeSpan(0);
            }
            // The timer fires once (period Infinite), and the fractional milliseconds are
            // truncated: a head 1.5 s away gives 1500 ms.
            this.m_Timer.Change((int)timeout.TotalMilliseconds, Timeout.Infinite);
        }

        /// <summary>
        /// A linear scan. Null means no request is later, so the caller appends at the end.
        /// </summary>
        private LinkedListNode<PeriodicRequest> FindNextRequestAfter(DateTime time)
        {
            for (LinkedListNode<PeriodicRequest> node = this.m_List.First;
                 node != null;
                 node = node.Next)
            {
                if (node.Value.Time > time)
                {
                    return node;
                }
            }

            return null;
        }
    }
}
