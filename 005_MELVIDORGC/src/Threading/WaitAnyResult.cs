/*
 * Flag values for one-shot and periodic requests that can be combined as bits.
 */
using System;

namespace MELVIDOR.GC.Threading
{
    [Flags]
    internal enum WaitAnyResult
    {
        None = 0,
        OneShotRequest = 1,
        PeriodicRequest = 2
    }
}
