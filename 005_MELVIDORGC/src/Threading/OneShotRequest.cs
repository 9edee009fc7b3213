using System;
using System.Diagnostics.CodeAnalysis;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Object that holds request call parameters.
    /// </summary>
    internal class OneShotRequest
    {
        /// <summary>
        /// Request delegate.
        /// </summary>
        private DispatcherRequest m_Request;

        /// <summary>
        /// Result of the one shot request
        /// </summary>
        private InvokeResult m_Result;

        /// <summary>
        /// Arguments of the request.
        /// </summary>
        private object[] m_Args;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="request">Request to call.</param>
        /// <param name="args">Arguments of the call.</param>
        public OneShotRequest(DispatcherRequest request, object[] args)
        {
            m_Result = new InvokeResult();
            m_Request = request;
            m_Args = args;
        }

        /// <summary>
        /// Execute the request (internal method).
        /// </summary>
        public void DoRequest()
        {
            object retVal = null;
            try
            {
                // The delegate receives the args array as passed, which may be empty.
                retVal = m_Request(m_Args);
            }
            catch (System.Exception ex)
            {
                m_Result.OnException(ex);
                // The exception is rethrown so the dispatcher can also raise its OnException
                // event.
                throw;
            }

            // Completion is signaled only on success; the failure path already signaled in the
            // catch.
            m_Result.OnCompleted(retVal);
        }

        /// <summary>
        /// Gets the Result object.
        /// </summary>
        public InvokeResult Result
        {
            get
            {
                return m_Result;
            }
        }
    }
}
