using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using VelsaRia;
using ZenveRexMethods;
using Newtonsoft.Json;

namespace ZenveRexAPI
{
    /// <summary>
    /// The source code of all gamemodes is initially interpreted in a Script instance.
    /// </summary>
    public abstract class Script
    {
        internal ScriptingEngine ScriptingEngine { get; set; }

        /// <summary>
        /// API object
        /// </summary>
        [Obsolete("It is recommended to use NAPI instead.")]
        public API API = new API();
    }

    /// <summary>
    /// Container class for API methods
    /// </summary>
    public class API : Father
    {
        #region BINDINGS

        /// <summary>
        /// All native dimensions are part of <see cref="GlobalDimension"/>, that means everyone is able to see objects and NPCs that are inside this dimension.
        /// </summary>
        public const uint GlobalDimension = 4294967295;

        /// <summary>
        /// This property provides access to the APIs of resources that the current resource depends on. For more detailed information see <see cref="ZenveRexAPI.Script">Script class</see>.
        /// </summary>
        public dynamic Exported => GameServer.ExportedFunctions;
        #endregion
        /// <summary>
        /// This property provides access to exported functions and APIs from your gamemode without having a direct reference to the gamemode script.
        /// </summary>
        /// <returns> A reference to the public API of the gamemode </returns>
        public static API Shared => GameServer.ServerInstance.PublicAPI;

        /// <summary>
        /// CallerMemberName fills in the calling method's name, so callers pass nothing, for
        /// example nameof(X) is redundant but harmless.
        /// </summary>
        internal static void NotImplementedFunc([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Only logs a warning; it does not throw, so callers go on and return their own
            // default values.
            Program.Output(string.Format("WARNING: \"{0}\" function is not implemented yet.", caller));
        }

        internal static void NotThreadSafeFunc([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            Program.Output(string.Format("ERROR: \"{0}\" function is not thread-safe, use \"NAPI.Task.Run\". (https://wiki.example/index.php?title=Task)", caller));
        }
    }

    /// <summary>
    /// The source code of all gamemodes is initially interpreted in a Script instance.
    /// </summary>
    public static class NAPI
    {
        #region BINDINGS

        /// <summary>
        /// All native dimensions are part of <see cref="GlobalDimension"/>, that means everyone is able to see objects and NPCs that are inside this dimension.
        /// </summary>
        public static readonly uint GlobalDimension = API.GlobalDimension;

        /// <summary>
        /// Value of main thread ID
        /// </summary>
        public static readonly int MainThreadId = GameServer.MainThreadId;

        /// <summary>
        /// This property provides access to exported functions and APIs from your gamemode without having a direct reference to the gamemode script.
        /// </summary>
        /// <returns> A reference to the public API of the gamemode </returns>
        public static dynamic Exported => GameServer.ExportedFunctions;
        #endregion

        #region Methods

        /// <summary>
        /// Shared static instances; every resource reaches the same method objects through NAPI.
        /// </summary>
        public static ZenveRexMethods.Task Task = new ZenveRexMethods.Task();
        public static ZenveRexMethods.ACL ACL = new ZenveRexMethods.ACL();
        public static ZenveRexMethods.Blip Blip = new ZenveRexMethods.Blip();
        public static ZenveRexMethods.Chat Chat = new ZenveRexMethods.Chat();
        public static ZenveRexMethods.Checkpoint Checkpoint = new ZenveRexMethods.Checkpoint();
        public static ZenveRexMethods.ClientEvent ClientEvent = new ZenveRexMethods.ClientEvent();
        public static ZenveRexMethods.LocalEvent LocalEvent = new ZenveRexMethods.LocalEvent();
        public static ZenveRexMethods.ClientEventThreadSafe ClientEventThreadSafe = new ZenveRexMethods.ClientEventThreadSafe();
        public static ZenveRexMethods.Command Command = new ZenveRexMethods.Command();
        public static ZenveRexMethods.ColShape ColShape = new ZenveRexMethods.ColShape();
        public static ZenveRexMethods.Data Data = new ZenveRexMethods.Data();
        public static ZenveRexMethods.Entity Entity = new ZenveRexMethods.Entity();
        public static ZenveRexMethods.Explosion Explosion = new ZenveRexMethods.Explosion();
        public static ZenveRexMethods.Marker Marker = new ZenveRexMethods.Marker();
        public static ZenveRexMethods.Native Native = new ZenveRexMethods.Native();
        public static ZenveRexMethods.Notification Notification = new ZenveRexMethods.Notification();
        public static ZenveRexMethods.Object Object = new ZenveRexMethods.Object();
        public static ZenveRexMethods.Particle Particle = new ZenveRexMethods.Particle();
        public static ZenveRexMethods.Ped Ped = new ZenveRexMethods.Ped();
        public static ZenveRexMethods.Pickup Pickup = new ZenveRexMethods.Pickup();
        public static ZenveRexMethods.Player Player = new ZenveRexMethods.Player();
        public static ZenveRexMethods.Pools Pools = new ZenveRexMethods.Pools();
        public static ZenveRexMethods.Resource Resource = new ZenveRexMethods.Resource();
        public static ZenveRexMethods.Server Server = new ZenveRexMethods.Server();
        public static ZenveRexMethods.TextLabel TextLabel = new ZenveRexMethods.TextLabel();
        public static ZenveRexMethods.DummyEntity DummyEntity = new ZenveRexMethods.DummyEntity();
        public static ZenveRexMethods.Util Util = new ZenveRexMethods.Util();
        public static ZenveRexMethods.Vehicle Vehicle = new ZenveRexMethods.Vehicle();
        public static ZenveRexMethods.World World = new ZenveRexMethods.World();
        public static ZenveRexMethods.Log Log = new ZenveRexMethods.Log();

        #endregion
    }

    /// <summary>
    /// Special struct for runtime-registered commands
    /// </summary>
    public class RuntimeCommandInfo
    {
        /// <summary>
        /// Null when no help text is given, both from the single-argument constructor and from the
        /// parameterless one.
        /// </summary>
        public readonly string CommandHelpText;

        /// <summary>
        /// Command name (with no forward slash - /cmd will be "cmd")
        /// </summary>
        public readonly string CommandString;

        public RuntimeCommandInfo(string command)
        {
            // All leading slashes are stripped, so "//cmd" is stored as "cmd".
            CommandString = command.TrimStart('/');
            CommandHelpText = null;
        }

        public RuntimeCommandInfo(string command, string helpText)
        {
            CommandString = command.TrimStart('/');
            CommandHelpText = helpText;
        }

        /// <summary>
        /// Leaves CommandString null, so a name must be supplied another way before the command can
        /// be matched.
        /// </summary>
        public RuntimeCommandInfo()
        {
            CommandString = null;
            CommandHelpText = null;
        }
        /// <summary>
        /// Should the server combine all non-parsed arguments and feed it into the final argument before parsing?
        /// </summary>
        public bool GreedyArg { get; set; }

        public bool SensitiveInfo { get; set; }

        /// <summary>
        /// Is the command for a specific authority level?
        /// </summary>
        public bool ACLRequired { get; set; }

        /// <summary>
        /// Alias for the command
        /// </summary>
        public string Alias { get; set; }

        public object ClassInstance { get; set; }

        public ArgumentConversionDelegate ArgumentConverter { get; set; }

        /// <summary>
        /// Hide command from the HELP console command result
        /// </summary>
        public bool Hide { get; set; }

        public string Description { get; set; }

        public string Group { get; set; }
    }

    /// <summary>
    /// Information for event cancellation
    /// </summary>
    public class CancelEventArgs
    {
        /// <summary>
        /// Should the event be cancelled?
        /// </summary>
        public bool Cancel { get; set; }

        public CancelEventArgs()
        {
            Cancel = false;
        }

        public CancelEventArgs(bool cancel)
        {
            Cancel = cancel;
        }
    }

    /// <summary>
    /// RGBA color struct
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Red color - between 0-255
        /// </summary>
        public int Red;

        /// <summary>
        /// Green color - between 0-255
        /// </summary>
        public int Green;

        /// <summary>
        /// Blue color - between 0-255
        /// </summary>
        public int Blue;

        /// <summary>
        /// Alpha color (transparency)
        /// </summary>
        public int Alpha;

        /// <summary>
        /// RGBA color constructor
        /// </summary>
        /// <param name="r">Red color - between 0-255</param>
        /// <param name="g">Green color - between 0-255</param>
        /// <param name="b">Blue color - between 0-255</param>
        public Color(int r, int g, int b)
        {
            Red = r;
            Green = g;
            Blue = b;
            Alpha = 255;
        }

        /// <summary>
        /// RGBA color constructor
        /// </summary>
        /// <param name="r">Red color - between 0-255</param>
        /// <param name="g">Green color - between 0-255</param>
        /// <param name="b">Blue color - between 0-255</param>
        /// <param name="a">Alpha color - between 0-255</param>
        public Color(int r, int g, int b, int a)
        {
            Red = r;
            Green = g;
            Blue = b;
            Alpha = a;
        }

        /// <summary>
        /// Convert Int32 to RGBA
        /// </summary>
        /// <param name="number"></param>
        public Color(int number)
        {
            // Reads little-endian RGBA: red in the low byte and alpha in the high byte, the
            // inverse of ToInt32. Negative numbers still decode, because each byte is masked.
            Red = number & 0xFF;
            Green = (number >> 8) & 0xFF;
            Blue = (number >> 16) & 0xFF;
            Alpha = (number >> 24) & 0xFF;
        }

        /// <summary>
        /// Convert RGBA to Int32
        /// </summary>
        public int ToInt32()
        {
            // Components are not clamped; a value above 255 spills into the next channel, and
            // alpha 255 shifted left by 24 wraps into a negative int.
            return Red + (Green << 8) + (Blue << 16) + (Alpha << 24);
        }
    }
}
