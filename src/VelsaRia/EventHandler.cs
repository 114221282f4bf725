/*
 * Keeps one EventCollection per resource directory and flattens them into a per-event array of
 * method and script pairs for quick dispatch. Register and Unregister change the dictionary and
 * then call Reload, which rebuilds both cached arrays; the dispatch methods only read those
 * caches. Parse invokes every handler, ParseRet lets a handler veto by returning false, and
 * ParseEx forwards to each collection to reach only one engine's handlers.
 */
using System.Collections.Generic;
using System.Linq;
using ZenveRexAPI;

namespace VelsaRia
{
    internal class EventHandler
    {
        private EventCollection[] _cachedCollections;

        private readonly Dictionary<string, EventCollection> _eventCollections
            = new Dictionary<string, EventCollection>();

        private EventInvokeData[][] _cachedEvents;

        internal void Reload()
        {
            _cachedCollections = _eventCollections.Values.ToArray();
            // One slot per Event value below Invalid. Parse indexes by the enum's numeric value, so
            // every Event must be below Invalid.
            _cachedEvents = new EventInvokeData[(int) Event.Invalid][];

            // Handlers for one event are gathered from each collection in the order of
            // _cachedCollections, then in that collection's list order.
            for (var i = 0; i < (int) Event.Invalid; i++)
            {
                var cachedList = new List<EventInvokeData>();
                for (var x = 0; x < _cachedCollections.Length; x++)
                    if (_cachedCollections[x].ResourceEvents.ContainsKey((Event) i))
                        foreach (var evp in _cachedCollections[x].ResourceEvents[(Event) i])
                            cachedList.Add(new EventInvokeData
                            {
                                Method = evp.Method,
                                Script = evp.Engine.CompiledScript
                            });
                _cachedEvents[i] = cachedList.ToArray();
            }
        }

        public void Register(Resources res)
        {
            // Keyed by the resource's directory name, which is also the key Unregister removes.
            _eventCollections.Set(res.DirectoryName, new EventCollection(res));
            Reload();
        }

        public void Unregister(string resource)
        {
            _eventCollections.Remove(resource);
            Reload();
        }

        public void Parse(Event _event, params object[] arguments)
        {
            // Method.Invoke is called directly on the compiled script and nothing here catches. An
            // exception thrown by a handler therefore reaches the caller, and the remaining
            // handlers do not run.
            var localEvents = _cachedEvents[(int) _event];
            for (var i = 0; i < localEvents.Length; i++)
                localEvents[i].Method.Invoke(localEvents[i].Script, arguments);
        }

        public bool ParseRet(Event _event, params object[] arguments)
        {
            // Before the first Reload there is no cache, and the result is true, as if no handler
            // objected.
            if (_cachedEvents == null) return true;

            var localEvents = _cachedEvents[(int) _event];
            var length = localEvents.Length;
            for (var i = 0; i < length; i++)
            {
                var value = localEvents[i].Method.Invoke(localEvents[i].Script, arguments);

                // Only a handler returning false stops the chain; handlers after it are not
                // invoked. Other return values, and null from a void handler, are ignored.
                if (value is bool && !(bool) value) return false;
            }

            return true;
        }

        public void ParseEx(Event _event, ScriptingEngine engine, params object[] arguments)
        {
            // Goes through EventCollection.ParseEx, which calls handlers by name through their
            // engine instead of through the cached MethodInfo.
            for (var i = 0; i < _cachedCollections.Length; i++)
                _cachedCollections[i].ParseEx(_event, engine, arguments);
        }
    }
}
