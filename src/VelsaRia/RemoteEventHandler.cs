/*
 * Routes remote events from players to handlers by 64-bit name hash. Handlers come from two
 * sources: RemoteEventCollections built per resource directory by Register, and single methods
 * added by RegisterRuntime. Each change calls Reload, which merges both sources into
 * _cachedEvents. Parse looks up one handler per hash and passes the sender along.
 */
using System;
using System.Diagnostics;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    internal class RemoteEventHandler
    {
	    private RemoteEventCollection[] _cachedList;

	    private readonly Dictionary<string, RemoteEventCollection> _remoteEvents
		    = new Dictionary<string, RemoteEventCollection>();

	    private Dictionary<ulong, RemoteEventParser> _injectedEvents
		    = new Dictionary<ulong, RemoteEventParser>();

	    private Dictionary<ulong, RemoteEventParser> _cachedEvents
		    = new Dictionary<ulong, RemoteEventParser>();

        public void Reload()
        {
            _cachedList = _remoteEvents.Values.ToArray();
            _cachedEvents = new Dictionary<ulong, RemoteEventParser>();

            var length = _cachedList.Length;
            // Resource handlers are copied first and runtime ones last, so a runtime handler
            // replaces any resource handler with the same hash. Between resources, the one copied
            // later wins.
            for (var x = 0; x < length; x++)
                foreach (var ev in _cachedList[x].ResourceRemoteEvents)
                    _cachedEvents[ev.Key] = ev.Value;

            foreach (var x in _injectedEvents)
                _cachedEvents[x.Key] = x.Value;
        }

        public void RegisterRuntime(ulong eventNameHash, string eventName, MethodInfo methodInfo, object classInstance)
        {
            var parameters = methodInfo.GetParameters();
            var evn = new RemoteEventParser
            {
                RemoteEvent = eventNameHash,
                RemoteEventString = eventName,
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

        public void Register(Resources res)
        {
            // Keyed by directory name, so Unregister must be given the same name.
            _remoteEvents.Set(res.DirectoryName, new RemoteEventCollection(res));
            Reload();
        }

        public void Unregister(string resource)
        {
            _remoteEvents.Remove(resource);
            Reload();
        }

        public void Parse(Player sender, ulong eventNameHash, params object[] arguments)
        {
            try
            {
                // A hash with no handler is ignored silently.
                if (_cachedEvents.TryGetValue(eventNameHash, out var ev))
                    ev.Parse(sender, eventNameHash, arguments);
            }
            catch (Exception ex)
            {
                // Exceptions, including those thrown inside the handler, are swallowed here. They
                // are printed only when GlobalLogBadRemoteEventParams is set.
                if (GameServer.GlobalLogBadRemoteEventParams)
                {
                    Program.Output(ex.Demystify().ToString());
                }
            }
        }
    }
}
