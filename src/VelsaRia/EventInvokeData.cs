using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// One server event handler as EventHandler caches it: the method and the script it runs on.
    /// </summary>
    internal struct EventInvokeData
    {
        public MethodInfo Method;
        public Script Script;
    }
}
