/*
 * Declares a delegate type that takes any number of arguments and returns an object.
 */
using System;

namespace MELVIDOR.GC.Threading
{
    public delegate object DispatcherRequest(params object[] args);
}
