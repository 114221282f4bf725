using System;
using System.Runtime.InteropServices;

namespace Bootstrapper
{
    internal static class ArgumentPointer
    {
        /// <summary>
        /// Reads the one EventInternalClass.Argument the pointer points at, as the host hands
        /// shared data back.
        /// </summary>
        internal static object ToObjectFast(this IntPtr argument)
        {
            return Marshal.PtrToStructure<EventInternalClass.Argument>(argument).ToObject();
        }
    }
}
