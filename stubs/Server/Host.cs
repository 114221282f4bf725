// Stand-in for the native game server (see README): loads the bridge, hands it its natives through
// a resolver, calls its callbacks by name, and turns console lines into what players do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Server
{
    public unsafe class Host
    {
        internal static Host Current;

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly List<Delegate> _natives = new List<Delegate>();
        private Type _events;
        private Type _rage;
        private Thread _mainThread;

        /// <summary>
        /// Size of one EventInternalClass.Argument as the bridge lays an array of them out.
        /// </summary>
        internal int ArgumentSize;

        /// <summary>
        /// Whether stop ends the main loop after Unload; a test that stops the server keeps it.
        /// </summary>
        public bool ExitOnStop = true;

        public readonly ManualResetEventSlim Started = new ManualResetEventSlim();

        private bool _running = true;

        /// <summary>
        /// Starts the bridge and runs the main loop on the calling thread until stop.
        /// </summary>
        public void Run()
        {
            Current = this;
            _mainThread = Thread.CurrentThread;
            // The host runs in its bridge folder: the bridge reads resources/ relative to it.
            Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..")));

            var bridge = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "Bootstrapper.dll"));
            _events = bridge.GetType("Bootstrapper.EventInternalClass");
            _rage = bridge.GetType("Bootstrapper.Rage");
            ArgumentSize = Marshal.SizeOf(bridge.GetType("Bootstrapper.EventInternalClass+Argument"));
            Call("Initialize", (IntPtr) (delegate* unmanaged<IntPtr, IntPtr>) &ResolveNative);
            Started.Set();

            var nextTick = Environment.TickCount64;
            while (_running)
            {
                var wait = (int) Math.Max(0, nextTick - Environment.TickCount64);
                if (_queue.TryTake(out var action, wait))
                    action();
                if (Environment.TickCount64 >= nextTick)
                {
                    Call("Tick");
                    nextTick += 50;
                }
            }
        }

        /// <summary>
        /// Queues a console line for the main thread.
        /// </summary>
        public void Post(string line)
        {
            _queue.Add(() => Execute(line));
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it.
        /// </summary>
        public void Invoke(Action action)
        {
            if (Thread.CurrentThread == _mainThread)
            {
                action();
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                _queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
                if (error != null) throw error;
            }
        }

        /// <summary>
        /// The resolver the bridge gets: a native function from a UTF-8 name to a function pointer.
        /// </summary>
        [UnmanagedCallersOnly]
        private static IntPtr ResolveNative(IntPtr name) => Current.Resolve(Marshal.PtrToStringUTF8(name));

        private IntPtr Resolve(string name)
        {
            var field = _rage.GetField(name, BindingFlags.Public | BindingFlags.Static);
            var method = typeof(Natives).GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null || method == null)
                return IntPtr.Zero;

            var native = Delegate.CreateDelegate(field.FieldType, method);
            _natives.Add(native);
            return Marshal.GetFunctionPointerForDelegate(native);
        }

        /// <summary>
        /// Calls an EventInternalClass method by name; what it throws is printed.
        /// </summary>
        internal object Call(string name, params object[] args)
        {
            try
            {
                return _events.GetMethod(name).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                World.Print(ex.InnerException.ToString());
                return null;
            }
        }

        internal static void Print(string line) => World.Print(line);

        /// <summary>
        /// One console line: a simulated player's action, stop, or a callback by name.
        /// </summary>
        public void Execute(string line)
        {
            var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;

            try
            {
                switch (parts[0])
                {
                    case "connect":
                        Connect(parts[1], parts.Length > 2 ? parts[2] : "127.0.0.1", parts.Length > 3 ? parts[3] : parts[1],
                            parts.Length > 4 ? parts[4] : parts[1], parts.Length > 5 ? ulong.Parse(parts[5]) : 0);
                        break;
                    case "chat":
                    case "command":
                        var text = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[2];
                        var textPtr = Marshal.StringToHGlobalUni(text);
                        Call(parts[0] == "chat" ? "OnPlayerChat" : "OnPlayerCommand", Player(parts[1]), textPtr, text.Length);
                        Marshal.FreeHGlobal(textPtr);
                        break;
                    case "remote":
                        Remote(Player(parts[1]), parts[2], parts.Skip(3).Select(ParseValue).ToArray());
                        break;
                    case "quit":
                        Quit(Player(parts[1]), 1, parts.Length > 2 ? string.Join(" ", parts.Skip(2)) : "");
                        break;
                    case "stop":
                        Call("Unload");
                        Print("server stopped");
                        _running = !ExitOnStop;
                        break;
                    default:
                        Callback(parts);
                        break;
                }
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                Print("bad input: " + line + " (" + ex.Message + ")");
            }
        }

        private static ushort Player(string id)
        {
            var player = ushort.Parse(id);
            if (!World.Exists(0, player))
                throw new ArgumentException("no player " + id);
            return player;
        }

        private static object ParseValue(string word)
        {
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
            if (bool.TryParse(word, out var b)) return b;
            return word;
        }

        private void Connect(string name, string ip, string serial, string socialClub, ulong socialClubId)
        {
            var ipPtr = Marshal.StringToHGlobalAnsi(ip);
            var serialPtr = Marshal.StringToHGlobalAnsi(serial);
            var socialClubPtr = Marshal.StringToHGlobalAnsi(socialClub);
            var refused = World.Banned.Contains(serial)
                          || (bool?) Call("OnIncomingConnection", ipPtr, ip.Length, serialPtr, serial.Length, socialClubPtr, socialClub.Length, socialClubId) == true;
            Marshal.FreeHGlobal(ipPtr);
            Marshal.FreeHGlobal(serialPtr);
            Marshal.FreeHGlobal(socialClubPtr);
            if (refused)
            {
                Print("connection refused: " + name);
                return;
            }

            var player = World.Add(0);
            player.Props["Name"] = name;
            player.Props["Ip"] = ip;
            player.Props["Serial"] = serial;
            player.Props["SocialClub"] = socialClub;
            player.Props["SocialClubId"] = socialClubId;
            player.Props["Health"] = 100f;
            Call("OnEntityCreated", (byte) 0, player.Id);
            Print(string.Format("connected: {0} is player {1}", name, player.Id));
            Call("OnPlayerReady", player.Id);
        }

        /// <summary>
        /// The player leaves: the quit callback with its reason, then the entity goes.
        /// </summary>
        internal void Quit(ushort id, byte type, string reason)
        {
            World.LeaveVehicle(id);
            var reasonPtr = Marshal.StringToCoTaskMemUTF8(reason);
            Call("OnPlayerQuit", id, type, reasonPtr);
            Marshal.FreeCoTaskMem(reasonPtr);
            Destroy(0, id);
        }

        internal void Destroy(byte type, ushort id)
        {
            Call("OnEntityDestroyed", type, id);
            World.Remove(type, id);
        }

        /// <summary>
        /// A client's remote event: its name hashed as the bridge hashes it and its arguments as an
        /// Argument array.
        /// </summary>
        private void Remote(ushort player, string eventName, object[] values)
        {
            var args = World.ToArguments(values.Select(World.Arg.From).ToList());
            Call("OnPlayerRemoteEvent", player, World.Hash(eventName), args, values.Length);
            World.FreeArguments(args, values.Length);
        }

        /// <summary>
        /// Any other EventInternalClass callback, its arguments converted to its parameter types.
        /// </summary>
        private void Callback(string[] parts)
        {
            var method = _events.GetMethod(parts[0], BindingFlags.Public | BindingFlags.Static);
            var parameters = method?.GetParameters();
            if (method == null || parameters.Any(p => !p.ParameterType.IsPrimitive || p.ParameterType == typeof(IntPtr)) || parts.Length - 1 != parameters.Length)
            {
                Print("unknown command: " + string.Join(" ", parts));
                return;
            }

            var args = parameters.Select((p, i) => Convert.ChangeType(parts[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            if (parts[0] == "OnTrailerAttached")
                World.AttachTrailer((ushort) args[0], (ushort) args[1]);
            if (parts[0] == "OnPlayerEnterVehicle")
                Natives.PutPlayerIntoVehicle((ushort) args[0], (ushort) args[1], (byte) (sbyte) args[2]);
            if (parts[0] == "OnPlayerExitVehicle")
                World.LeaveVehicle((ushort) args[0]);
            Call(parts[0], args);
        }
    }
}
