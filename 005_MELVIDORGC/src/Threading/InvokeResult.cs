using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Result of a OneShot Invoke request.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "ManualResetEvent contains a SafeHandle that is actually closed in the finalizer.")]
    public class InvokeResult
    {
        /// <summary>
        /// Event to signal the result is ready.
        /// </summary>
        private ManualResetEvent m_CompletionEvent;

        /// <summary>
        /// Return value of the request.
        /// </summary>
        private object m_Result;

        /// <summary>
        /// Exception value.
        /// </summary>
        private object m_Exception;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public InvokeResult()
        {
            m_CompletionEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Set the result  and signals the completion event (internal method).
        /// </summary>
        /// <param name="result">Result to store.</param>
        public void OnCompleted(object result)
        {
            // The value is written before the event is signaled, so waiters see it.
            Volatile.Write(ref m_Result, result);
            TriggerCompleted();
        }

        /// <summary>
        /// Set the exception and signals the completion event (internal method).
        /// </summary>
        /// <param name="exception">Exception to store.</param>
        public void OnException(System.Exception exception)
        {
            // A failed request signals completion too; check Exception after waiting.
            Volatile.Write(ref m_Exception, exception);
            TriggerCompleted();
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        public object Result
        {
            get
            {
                return Volatile.Read(ref m_Result);
            }
        }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public System.Exception Exception
        {
            get
            {
                return Volatile.Read(ref m_Exception) as System.Exception;
            }
        }

        /// <summary>
        /// Wait for Completion.
        /// </summary>
        /// <param name="millisecondsTimeout">The timeout value in milliseconds.</param>
        /// <returns>True if the invoke has been completed, otherwise false.</returns>
        public bool WaitForCompletion(int millisecondsTimeout)
        {
            // Once completed, this returns true at once on every later call.
            return this.m_CompletionEvent.WaitOne(millisecondsTimeout, false);
        }

        /// <summary>
        /// Throw exception In the current thread if any exception was catched in the dispatcher thread (channel thread).
        /// </summary>
        public void ThrowExceptionIfAny()
        {
            if (this.Exception != null)
            {
                // The exception is wrapped, so callers catch DispatcherException and read
                // InnerException.
                throw new DispatcherException(this.Exception);
            }
        }

        /// <summary>
        /// Event is raised when request completed.
        /// </summary>
        public event EventHandler<EventArgs> Completed;

        /// <summary>
        /// Method called to raise the Completed event.
        /// </summary>
        private  void TriggerCompleted()
        {
            // Completed handlers run on the dispatcher thread. Handlers added after completion are
            // never called.
            this.m_CompletionEvent.Set();
            if (this.Completed != null)
            {
                this.Completed(this, new EventArgs());
            }
        }
    }
}
