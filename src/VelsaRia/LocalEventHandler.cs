/*
 * Dispatches local events to methods registered at runtime with a class instance, keyed by a
 * 64-bit name hash. LocalEventHandler keeps the registrations in _injectedEvents and, on each
 * change, copies them into a fresh _cachedEvents dictionary that Parse reads. LocalEventParser
 * converts the incoming arguments to the method's parameter types before invoking it. Each hash
 * holds one handler, and registering the same hash again replaces the earlier one.
 */
using System;
using System.Diagnostics;
using System.Buffers;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    internal class LocalEventParser
    {
        public ulong LocalEvent;
        public string LocalEventString;
        public ScriptingEngine Engine;
        public object ClassInstance;
        public MethodInfo Method;
        public ParameterInfo[] Parameters;

        public void Parse(ulong eventNameHash, params object[] args)
        {
            if (LocalEvent != eventNameHash) return;

            // A handler with one parameter receives the whole argument array as that single
            // argument, with no conversion.
            if (Parameters.Length == 1)
            {
                Method.Invoke(ClassInstance, new object[] {args});
                return;
            }

            var parameters = new object[Parameters.Length];

            // Each argument is converted to its parameter's type with the invariant culture; for
            // example, "3.5" becomes the double 3.5. A failed conversion is logged and the method
            // is not called. Fewer arguments than parameters also lands in the catch, because
            // args[i] is out of range, and extra arguments are ignored.
            for (var i = 0; i < Parameters.Length; i++)
                try
                {
                    parameters[i] = Convert.ChangeType(args[i], Parameters[i].ParameterType,
                        CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Program.Output(ex.Demystify().ToString());
                    return;
                }

            Method.Invoke(ClassInstance, parameters);
        }
    }

    internal class LocalEventHandler
    {
	    private readonly Dictionary<ulong, LocalEventParser> _injectedEvents
		    = new Dictionary<ulong, LocalEventParser>();

	    private Dictionary<ulong, LocalEventParser> _cachedEvents
		    = new Dictionary<ulong, LocalEventParser>();

        public void Reload()
        {
            // A new dictionary is built and then assigned, rather than the old one being cleared
            // in place.
            _cachedEvents = new Dictionary<ulong, LocalEventParser>();

            foreach (var x in _injectedEvents)
                _cachedEvents[x.Key] = x.Value;
        }

        public void RegisterRuntime(ulong eventNameHash, string eventName, MethodInfo methodInfo, object classInstance)
        {
            var parameters = methodInfo.GetParameters();
            // Runtime handlers have no engine, so ClassInstance alone is the call target.
            var evn = new LocalEventParser
            {
                LocalEvent = eventNameHash,
                LocalEventString = eventName,
                Engine = null,
                ClassInstance = classInstance,
                Method = methodInfo,
                Parameters = parameters
            };
            _injectedEvents[eventNameHash] = evn;
            Reload();
        }

        public void UnregisterRuntime(ulong eventNameHash)
        {
            if (_injectedEvents.ContainsKey(eventNameHash)) _injectedEvents.Remove(eventNameHash);

            Reload();
        }

        public void Parse(ulong eventNameHash, params object[] arguments)
        {
            try
            {
                // Unknown hashes are ignored. Exceptions thrown by the handler itself are caught
                // and logged here.
                if (_cachedEvents.TryGetValue(eventNameHash, out var ev))
                    ev.Parse(eventNameHash, arguments);
            }
            catch (Exception ex)
            {
                Program.Output(ex.Demystify().ToString());
            }
        }
    }
}
