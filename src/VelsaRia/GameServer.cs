/*
 * Holds the bridge's shared state as statics: config values and switches, world data, the four
 * handlers, the ACL and the running resources. Start runs the setup in order. It records the main
 * thread, creates the handlers, reads settings.xml and acl.xml when present, then starts every
 * resource in name order. StartResource loads and registers a resource and undoes the registration
 * on failure. StopResource raises ResourceStop first, then removes the resource everywhere it was
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// The bridge's server state: the settings and switches scripts change through NAPI.Server,
    /// the handlers the host callbacks feed, and the running resources.
    /// </summary>
    internal class GameServer
    {
        /// <summary>
        /// Created by Start before any resource starts; StartResource and StopResource are reached
        /// through it.
        /// </summary>
        internal static GameServer ServerInstance;
        internal static int MainThreadId;
        internal static string BridgeFolder => Program.BridgeFolder;

        /// <summary>
        /// Keeps these defaults unless settings.xml exists at Start.
        /// </summary>
        internal static ServerConfig ServerConfig = new ServerConfig();
        internal static bool Logs = true;
        /// <summary>
        /// True only when acl.xml was found at Start.
        /// </summary>
        internal static bool ACLEnabled;
        internal static string ErrorCmd = "Command not found.";
        internal static bool GlobalChat = true;
        internal static bool LogChat = true;
        internal static bool GlobalDefaultCommandMessages = true;
        internal static bool AutoRespawn = true;
        internal static bool AutoConnectSpawn = true;
        internal static Vector3 DefaultSpawnLocation = new Vector3(0, 0, 0);
        internal static float DefaultSpawnLocationHeading;
        internal static bool GlobalLogBadCommandParams = true;
        internal static bool GlobalLogBadRemoteEventParams = true;

        internal static readonly Dictionary<string, object> WorldProperties = new Dictionary<string, object>();
        internal static readonly List<Tuple<uint, Vector3, float>> DeletedWorldProps = new List<Tuple<uint, Vector3, float>>();
        internal static readonly List<string> IPLs = new List<string>();

        /// <summary>
        /// One member per running resource that exports functions, holding those functions.
        /// </summary>
        internal static readonly ExpandoObject ExportedFunctions = new ExpandoObject();

        /// <summary>
        /// Null until Start creates them.
        /// </summary>
        internal static EventHandler EventHandler;
        internal static RemoteEventHandler RemoteEventHandler;
        internal static LocalEventHandler LocalEventHandler;
        internal static CommandHandler CommandHandler;
        internal static ACL ACL;

        /// <summary>
        /// Kept in start order; a resource is added only after it loaded, registered and exported
        /// without error.
        /// </summary>
        internal static readonly List<Resources> RunningResources = new List<Resources>();
        /// <summary>
        /// The most recently started resource whose meta.xml type is gamemode; set back to null
        /// when that resource stops.
        /// </summary>
        internal static Resources Gamemode;

        internal API PublicAPI;

        /// <summary>
        /// Runs once on the host's main thread, from EventInternalClass.Initialize.
        /// </summary>
        internal static void Start()
        {
            // NAPI copies the id once, so it is set before anything touches NAPI.
            MainThreadId = Thread.CurrentThread.ManagedThreadId;

            // The handlers and the ACL must exist before EventHandler.Reload,
            // ColShape.InitializeEvents and any resource start use them.
            EventHandler = new EventHandler();
            RemoteEventHandler = new RemoteEventHandler();
            LocalEventHandler = new LocalEventHandler();
            CommandHandler = new CommandHandler();
            ACL = new ACL();
            EventHandler.Reload();
            ColShape.InitializeEvents();

            // Plain concatenation, so BridgeFolder must end with a path separator; without the
            // file, the defaults above stay.
            var settings = BridgeFolder + "settings.xml";
            if (File.Exists(settings))
                using (var stream = File.OpenRead(settings))
                    ServerConfig = (ServerConfig) new XmlSerializer(typeof(ServerConfig)).Deserialize(stream);

            var acl = BridgeFolder + "acl.xml";
            // A malformed acl.xml makes XDocument.Load throw, which ends Start.
            ACLEnabled = File.Exists(acl);
            if (ACLEnabled) ACL.Load(acl);

            // StartResource is an instance method, so the instance has to exist before the loop
            // below.
            ServerInstance = new GameServer();
            ServerInstance.PublicAPI = new API();

            Program.Output(string.Format("Starting {0} (port {1}, {2} players)", ServerConfig.Name, ServerConfig.Port, ServerConfig.MaxPlayers));
            // Sorted by name; each resource is started with requestedBy null, so the log line
            // names no requester.
            foreach (var resource in NAPI.Resource.GetAllResources().OrderBy(r => r))
                ServerInstance.StartResource(resource, null);
        }

        internal ResourceInfo GetResourceInfo(string resource)
        {
            // A running resource answers from its cached meta.xml; any other resource has its
            // meta.xml read from disk each call.
            var running = RunningResources.FirstOrDefault(r => r.DirectoryName == resource);
            return running != null ? running.MetaData : ResourceInfo.Load(resource);
        }

        /// <summary>
        /// Compiles the resource's scripts, registers their commands and events, and raises
        /// ResourceStart to them. False when it is running already, missing or doesn't compile.
        /// </summary>
        internal bool StartResource(string name, Resources requestedBy)
        {
            // Names are compared exactly; a second start of a running resource, or a name with no
            // resource, returns false without logging.
            if (RunningResources.Any(r => r.DirectoryName == name) || !NAPI.Resource.DoesResourceExist(name))
                return false;

            Resources res;
            try
            {
                // Load throws on compile errors, and Export throws when an export names a class
                // with no engine; the catch handles both.
                res = Resources.Load(name);
                EventHandler.Register(res);
                RemoteEventHandler.Register(res);
                CommandHandler.Register(res);
                res.Export();
            }
            catch (Exception ex)
            {
                // All three handlers are cleared even if the failure came before one of them
                // registered the resource.
                EventHandler.Unregister(name);
                RemoteEventHandler.Unregister(name);
                CommandHandler.Unregister(name);
                Program.Output(string.Format("{0}: failed to start: {1}", name, ex.Message), ConsoleColor.Red);
                return false;
            }

            // Added before ResourceStart is raised, so scripts that handle it already see the
            // resource as running.
            RunningResources.Add(res);
            // A meta.xml with no info element never makes a resource the gamemode; a later
            // gamemode replaces an earlier one.
            if (res.MetaData.Info?.Type == ResourceType.gamemode)
                Gamemode = res;

            Program.Output(requestedBy == null ? string.Format("{0}: resource started", name) : string.Format("{0}: resource started by {1}", name, requestedBy.DirectoryName),
                System.Drawing.Color.Gray, name + ":", System.Drawing.Color.CadetBlue);
            // Raised once per engine, in the order Compile produced them.
            foreach (var engine in res.Engines)
                EventHandler.ParseEx(Event.ResourceStart, engine);
            return true;
        }

        /// <summary>
        /// Raises ResourceStop to the resource's scripts, then drops its commands and events.
        /// </summary>
        internal bool StopResource(string name, Resources requestedBy)
        {
            // Only running resources can be stopped; any other name returns false.
            var res = RunningResources.FirstOrDefault(r => r.DirectoryName == name);
            if (res == null)
                return false;

            // Raised while the resource is still registered and listed, before anything is
            // removed.
            foreach (var engine in res.Engines)
                EventHandler.ParseEx(Event.ResourceStop, engine);

            EventHandler.Unregister(name);
            RemoteEventHandler.Unregister(name);
            CommandHandler.Unregister(name);
            RunningResources.Remove(res);
            ((IDictionary<string, object>) ExportedFunctions).Remove(name);
            // Compared by reference, so only the exact running instance clears Gamemode.
            if (Gamemode == res)
                Gamemode = null;

            Program.Output(string.Format("{0}: resource stopped", name), System.Drawing.Color.Gray, name + ":", System.Drawing.Color.CadetBlue);
            return true;
        }
    }
}
