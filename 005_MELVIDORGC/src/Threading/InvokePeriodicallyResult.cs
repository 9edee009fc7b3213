namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Result of an Invoke periodically request.
    /// </summary>
    public sealed class InvokePeriodicallyResult
    {
        /// <summary>
        /// The owning periodic request.
        /// </summary>
        private PeriodicRequest m_Owner;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="owner">The owning periodic request instance.</param>
        public InvokePeriodicallyResult(PeriodicRequest owner)
        {
            // Cancel only sets a flag; the dispatcher drops the request on its next pass.
            this.m_Owner = owner;
        }

        /// <summary>
        /// Cancels the periodic invocation.
        /// </summary>
        public void Cancel()
        {
            this.m_Owner.Cancel();
        }
    }
}
