using System;
using System.Collections.Generic;
using System.Threading;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Thread safe queue object that signals when not empty.
    /// </summary>
    /// <typeparam name="T">Object of the queue.</typeparam>
    internal class RequestQueue<T> : IDisposable
    where T :  class
    {
        /// <summary>
        /// The queue used to store requests.
        /// </summary>
        private Queue<T> m_Queue;

        /// <summary>
        /// Signals when not empty.
        /// </summary>
        private ManualResetEvent m_NotEmptyEvent;

        /// <summary>
        /// Object to lock to ensure thread safeness.
        /// </summary>
        private object m_Lock;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public RequestQueue()
        {
            m_Queue = new Queue<T>();
            m_NotEmptyEvent = new ManualResetEvent(false);
            m_Lock = new object();
        }

        /// <summary>
        /// Enqueue a new element.
        /// </summary>
        /// <param name="request">Element to enqueue.</param>
        public void Enqueue(T request)
        {
            lock (m_Lock)
            {
                m_Queue.Enqueue(request);
                // The event is set inside the lock, so it cannot be out of step with the queue
                // count.
                m_NotEmptyEvent.Set();
            }
        }

        /// <summary>
        /// Dequeue the first element.
        /// </summary>
        /// <returns>The dequeued element, null if the queue is empty.</returns>
        public T Dequeue()
        {
            T dequeued = null;
            lock (m_Lock)
            {
                if (m_Queue.Count > 0)
                {
                    // Dequeue returns null when the queue is empty, so T is restricted to
                    // reference types.
                    dequeued = m_Queue.Dequeue();
                    if (m_Queue.Count == 0)
                    {
                        // The event is reset only when the last element leaves, so it stays
                        // signaled while items remain.
                        m_NotEmptyEvent.Reset();
                    }
                }
            }

            return dequeued;
        }

        /// <summary>
        /// Gets the handle.
        /// </summary>
        public WaitHandle Handle
        {
            get
            {
                return m_NotEmptyEvent;
            }
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        public void Dispose()
        {
            // Remaining queued elements are left as they are; waiting on Handle after this fails.
            m_NotEmptyEvent.Close();
            System.GC.SuppressFinalize(this);
        }
    }
}
