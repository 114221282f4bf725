/*
 * Binds methods marked with RemoteEventAttribute to 64-bit name hashes and calls them with the
 * sending player plus converted arguments. RemoteEventCollection scans every engine of a resource,
 * works out each method's hash and display name, and keeps one RemoteEventParser per hash.
 * RemoteEventParser.Parse picks a call shape from the method's parameter list and, in the general
 * case, converts each incoming argument to the matching parameter type. RemoteEventHandler merges
 * these per-resource dictionaries for lookup.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using ZenveRexAPI;
using NeoSmart.Hashing;
using NeoSmart.Hashing.XXHash;

namespace VelsaRia
{
    /// <summary>
    /// Basically made for single-engine support, so it's easy to switch
    /// scripting engines up if the script requires that, or simply create a
    /// new engine per resource, per file, for better language
    /// interoperability
    /// </summary>
    internal class RemoteEventParser
    {
        public ulong RemoteEvent;
        public string RemoteEventString;
        public ScriptingEngine Engine;
        public object ClassInstance;
        public RemoteEventInfo PublicInfo;
        public MethodInfo Method;
        public ParameterInfo[] Parameters;

        public void Parse(Player sender, ulong eventNameHash, params object[] args)
        {
            if (RemoteEvent != eventNameHash) return;

            // Three shapes skip conversion. No parameter gets nothing, a lone parameter gets only
            // the sender, and a second parameter of type object[] gets the raw arguments.
            switch (Parameters.Length)
            {
                case 0:
                    Method.Invoke(ClassInstance, null);
                    return;
                case 1:
                    Method.Invoke(ClassInstance, new object[] {sender});
                    return;
                case 2 when Parameters[1].ParameterType == typeof(object[]):
                    Method.Invoke(ClassInstance, new object[] {sender, args});
                    return;
            }

            // General shape: the first parameter receives the sender, and args[i] fills parameter
            // i + 1. A two-parameter method whose second type is not object[] also ends up here.
            var parameters = new object[Parameters.Length];

            parameters[0] = sender;

            for (var i = 0; i < Parameters.Length - 1; i++)
                try
                {
                    // Example: for (Player p, int count, string name) with args {"4", "box"},
                    // count becomes 4 and name becomes "box". A failed conversion, or fewer
                    // arguments than parameters, ends the call without invoking the method, and
                    // extra arguments are ignored.
                    parameters[i + 1] = Convert.ChangeType(args[i], Parameters[i + 1].ParameterType,
                        CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    // Conversion failures are logged only when the global flag is on; otherwise
                    // they are dropped silently.
                    if (GameServer.GlobalLogBadRemoteEventParams)
                    {
                        Program.Output(ex.Demystify().ToString());
                    }
                    return;
                }

            Method.Invoke(ClassInstance, parameters);
        }
    }

    internal class RemoteEventCollection
    {
        public Resources Resource;
        /// <summary>
        /// One handler per hash, and the first method found for a hash keeps it.
        /// </summary>
        public Dictionary<ulong, RemoteEventParser> ResourceRemoteEvents = new Dictionary<ulong, RemoteEventParser>();

        public RemoteEventCollection(Resources res)
        {
            Resource = res;
            var dir = "";

            foreach (var engine in res.Engines)
            {
                dir = engine.ResourceParent.DirectoryName;
                var methods = engine.CompiledScript.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                       .Where(m => m.CustomAttributes.Any(att => att.AttributeType == typeof(RemoteEventAttribute))).ToList();

                if (methods.Any())
                    Program.Output(string.Format("{0}: loading remote events.. found {1} remote event(s)", dir, methods.Count), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);
                

                foreach (var method in methods)
                {
                    var evAttr = method.GetCustomAttribute<RemoteEventAttribute>();
                    var methodParams = method.GetParameters();
                    var evn = new RemoteEventParser
                    {
                        RemoteEvent = evAttr.NameHash == 0 ? XXHash64.Hash(0, Encoding.UTF8.GetBytes(method.Name)) : evAttr.NameHash,
                        RemoteEventString = string.IsNullOrWhiteSpace(evAttr.RemoteEventString)
                            ? method.Name
                            : evAttr.RemoteEventString,
                        Engine = engine,
                        ClassInstance = engine.CompiledScript,
                        Method = method,
                        Parameters = methodParams,
                    };
                    // A second method with the same hash is reported under its display name and is
                    // not registered.
                    if (ResourceRemoteEvents.ContainsKey(evn.RemoteEvent))
                        Program.Output(string.Format("{0}: remote event '{1}' already exists!", dir, evn.RemoteEventString), System.Drawing.Color.Yellow, dir + ":", System.Drawing.Color.CadetBlue);
                    else
                        ResourceRemoteEvents.Add(evn.RemoteEvent, evn);
                }
            }

            // Counts registered handlers, not methods found, so rejected duplicates are left out.
            // dir is the last engine's directory.
            if(ResourceRemoteEvents.Any()) Program.Output(string.Format("{0}: loaded {1} remote event(s)", dir, ResourceRemoteEvents.Count), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);
        }

        public void Parse(Player sender, ulong eventNameHash, params object[] arguments)
        {
            // Does nothing for a hash this resource does not handle.
            if (!ResourceRemoteEvents.ContainsKey(eventNameHash)) return;
            ResourceRemoteEvents[eventNameHash].Parse(sender, eventNameHash, arguments);
        }
    }
}
