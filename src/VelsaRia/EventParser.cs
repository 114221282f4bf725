/*
 * Collects methods marked with ServerEventAttribute from a resource's script engines and groups
 * them by event id. EventParser holds one handler and calls it through its engine by method name.
 * EventCollection builds the lists in its constructor and dispatches either to all handlers of an
 * event or only to those of one engine. Unlike commands and remote events, several handlers may
 * share one event, and each is kept in discovery order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// Basically made for single-engine support, so it's easy to switch
    /// scripting engines up if the script requires that, or simply create a
    /// new engine per resource, per file, for better language
    /// interoperability
    /// </summary>
    internal class EventParser
    {
        public Event Event;
        public ScriptingEngine Engine;
        public EventInfo PublicInfo;
        public MethodInfo Method;

        public void Parse(Event _event, params object[] arguments)
        {
            // Handlers registered for a different event return without doing anything.
            if (Event != _event) return;

            // Only the method's name is passed; the engine resolves the method and calls it with
            // the given arguments.
            Engine.InvokeVoidMethod(Method.Name, arguments);
        }

        public struct EventInfo
        {
            public Event Event;

            public EventInfo(Event id)
            {
                Event = id;
            }
        }
    }

    internal class EventCollection
    {
        public Resources Resource;

        public readonly Dictionary<Event, List<EventParser>> ResourceEvents
            = new Dictionary<Event, List<EventParser>>();

        public EventCollection(Resources res)
        {
            Resource = res;
            var dir = "";
            foreach (var engine in res.Engines)
            {
                dir = engine.ResourceParent.DirectoryName;
                var methods = engine.CompiledScript.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.CustomAttributes.Any(att => att.AttributeType == typeof(ServerEventAttribute))).ToList();
                if (methods.Any())
                    Program.Output(string.Format("{0}: loading server events.. found {1} server event(s)", dir, methods.Count), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);


                foreach (var method in methods)
                {
                    var evAttr = method.GetCustomAttribute<ServerEventAttribute>();
                    var evn = new EventParser
                    {
                        Event = evAttr.EventId,
                        Engine = engine,
                        Method = method
                    };
                    // Every handler is appended without a duplicate check, so two methods for the
                    // same event both run.
                    if (ResourceEvents.ContainsKey(evAttr.EventId))
                        ResourceEvents[evAttr.EventId].Add(evn);
                    else
                        ResourceEvents[evAttr.EventId] = new List<EventParser>
                        {
                            evn
                        };
                }
            }

            // Counts handlers across all events. The message uses the directory of the last engine
            // scanned.
            var totalEvents = 0;
            foreach (var i in ResourceEvents) totalEvents += i.Value.Count;
            if (totalEvents > 0) Program.Output(string.Format("{0}: loaded {1} server events(s)", dir, totalEvents), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);
            
        }

        public void Parse(Event _event, params object[] arguments)
        {
            if (!ResourceEvents.ContainsKey(_event)) return;
            for (var i = 0; i < ResourceEvents[_event].Count; i++)
                ResourceEvents[_event][i].Parse(_event, arguments);
        }

        public void ParseEx(Event _event, ScriptingEngine engine, params object[] arguments)
        {
            if (!ResourceEvents.ContainsKey(_event)) return;
            // Only handlers whose Engine equals the given engine run, in list order. ToList takes
            // the matches into a separate list before any of them is called.
            ResourceEvents[_event].Where(x => x.Engine == engine).ToList().ForEach(x => x.Parse(_event, arguments));
        }
    }
}
