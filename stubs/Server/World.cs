// Stand-in for the native game server (see README): its in-memory world. Entities per type with ids
// (65535 = none), each holding what the natives set, the values pushed for the next event, and what
// a real server would send to game clients, printed one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Hashing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Server
{
    internal class Ent
    {
        public byte Type;
        public ushort Id;
        public uint Model;
        public uint Dimension;
        public byte Alpha = 255;
        public float[] Position = new float[3];
        public float[] Rotation = new float[3];
        public float[] Velocity = new float[3];
        public readonly Dictionary<string, object> Props = new Dictionary<string, object>();
        public readonly Dictionary<ulong, World.Arg> SharedData = new Dictionary<ulong, World.Arg>();
        public readonly Dictionary<ulong, World.Arg> OwnSharedData = new Dictionary<ulong, World.Arg>();

        public T Get<T>(string key, T otherwise = default) => Props.TryGetValue(key, out var value) ? (T) value : otherwise;

        public void Set(string key, object value) => Props[key] = value;

        /// <summary>
        /// A dictionary property, made on first use.
        /// </summary>
        public Dictionary<TKey, TValue> Map<TKey, TValue>(string key)
        {
            if (!Props.TryGetValue(key, out var map))
                Props[key] = map = new Dictionary<TKey, TValue>();
            return (Dictionary<TKey, TValue>) map;
        }
    }

    internal static class World
    {
        internal static readonly string[] TypeNames =
            { "Player", "Vehicle", "Object", "Pickup", "Blip", "Checkpoint", "Marker", "Colshape", "TextLabel", "DummyEntity", "Ped" };

        private static readonly Dictionary<(byte, ushort), Ent> Entities = new Dictionary<(byte, ushort), Ent>();
        internal static readonly HashSet<string> Banned = new HashSet<string>();
        private static readonly object PrintLock = new object();

        /// <summary>
        /// Values pushed for the next trigger, native or shared-data call.
        /// </summary>
        internal static readonly List<Arg> Pushed = new List<Arg>();

        internal static void Print(string line)
        {
            lock (PrintLock)
                Console.WriteLine(line);
        }

        internal static ulong Hash(string name) => XxHash64.HashToUInt64(Encoding.UTF8.GetBytes(name));

        /// <summary>
        /// Guards the entities, which the thread-safe natives read from other threads.
        /// </summary>
        private static readonly object EntitiesLock = new object();

        internal static bool Exists(byte type, ushort id)
        {
            lock (EntitiesLock) return Entities.ContainsKey((type, id));
        }

        /// <summary>
        /// The entity, or an empty one that is not stored when there is none, so a getter gives
        /// defaults and a setter changes nothing.
        /// </summary>
        internal static Ent Get(byte type, ushort id)
        {
            lock (EntitiesLock) return Entities.TryGetValue((type, id), out var ent) ? ent : new Ent { Type = type, Id = id };
        }

        internal static IEnumerable<Ent> All(byte type)
        {
            lock (EntitiesLock) return Entities.Values.Where(e => e.Type == type).OrderBy(e => e.Id).ToList();
        }

        /// <summary>
        /// A new entity with the lowest free id of its type.
        /// </summary>
        internal static Ent Add(byte type)
        {
            lock (EntitiesLock)
            {
                ushort id = 0;
                while (Entities.ContainsKey((type, id))) id++;
                var ent = new Ent { Type = type, Id = id };
                Entities[(type, id)] = ent;
                return ent;
            }
        }

        /// <summary>
        /// Stores a created entity and tells the bridge before the creator returns.
        /// </summary>
        internal static ushort Create(byte type, uint model, float x, float y, float z, uint dimension, Action<Ent> init)
        {
            var ent = Add(type);
            ent.Model = model;
            ent.Position = new[] { x, y, z };
            ent.Dimension = dimension;
            init?.Invoke(ent);
            Host.Current.Call("OnEntityCreated", type, ent.Id);
            return ent.Id;
        }

        internal static void Remove(byte type, ushort id)
        {
            lock (EntitiesLock) Entities.Remove((type, id));
        }

        /// <summary>
        /// Players that see something in a dimension; uint.MaxValue is every dimension.
        /// </summary>
        internal static IEnumerable<Ent> PlayersIn(uint dimension) => All(0).Where(p => dimension == uint.MaxValue || p.Dimension == dimension);

        internal static IEnumerable<Ent> PlayersInRange(float x, float y, float z, float range, uint dimension) =>
            PlayersIn(dimension).Where(p => Square(p.Position[0] - x) + Square(p.Position[1] - y) + Square(p.Position[2] - z) <= range * range);

        private static float Square(float f) => f * f;

        internal static string Receivers(IEnumerable<Ent> players)
        {
            var ids = players.Select(p => p.Id.ToString()).ToList();
            return ids.Any() ? string.Join(", ", ids) : "none";
        }

        internal static string Receivers(IEnumerable<ushort> players) => Receivers(players.Select(id => Get(0, id)));

        internal static void LeaveVehicle(ushort player)
        {
            var ent = Get(0, player);
            if (!ent.Props.ContainsKey("Vehicle")) return;
            Get(1, ent.Get<ushort>("Vehicle")).Map<int, ushort>("Seats").Remove(ent.Get<int>("Seat"));
            ent.Props.Remove("Vehicle");
            ent.Props.Remove("Seat");
        }

        internal static void AttachTrailer(ushort vehicle, ushort trailer)
        {
            Get(1, vehicle).Set("Trailer", trailer);
            Get(1, trailer).Set("TraileredBy", vehicle);
        }

        /// <summary>
        /// Takes what was pushed since the last trigger.
        /// </summary>
        internal static List<Arg> TakePushed(int count = -1)
        {
            if (count < 0 || count > Pushed.Count) count = Pushed.Count;
            var args = Pushed.GetRange(0, count);
            Pushed.RemoveRange(0, count);
            return args;
        }

        internal static string Show(IEnumerable<Arg> args)
        {
            var shown = args.Select(a => a.ToString()).ToList();
            return shown.Any() ? string.Join(", ", shown) : "no arguments";
        }

        /// <summary>
        /// The args as EventInternalClass.Argument values laid out one after another.
        /// </summary>
        internal static IntPtr ToArguments(List<Arg> args)
        {
            var size = Host.Current.ArgumentSize;
            var memory = Marshal.AllocHGlobal(Math.Max(1, args.Count * size));
            for (var i = 0; i < args.Count; i++)
                args[i].Write(memory + i * size, size);
            return memory;
        }

        internal static void FreeArguments(IntPtr memory, int count)
        {
            var size = Host.Current.ArgumentSize;
            for (var i = 0; i < count; i++)
            {
                var tag = Marshal.ReadByte(memory + i * size, 12);
                if (tag == 3 || tag == 6)
                    Marshal.FreeCoTaskMem(Marshal.ReadIntPtr(memory + i * size));
            }
            Marshal.FreeHGlobal(memory);
        }

        /// <summary>
        /// Memory handed back through a getter; it stays allocated.
        /// </summary>
        internal static IntPtr Keep(byte[] bytes)
        {
            var memory = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, memory, bytes.Length);
            return memory;
        }

        internal static IntPtr KeepString(string text) => Marshal.StringToCoTaskMemUTF8(text ?? "");

        internal static IntPtr KeepVector(float x, float y, float z) => Keep(Floats(x, y, z));

        internal static byte[] Floats(params float[] values) => values.SelectMany(BitConverter.GetBytes).ToArray();

        internal static string Vector(float x, float y, float z) => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);

        /// <summary>
        /// One value as pushed or stored: its kind, named as a client would see its type, and its
        /// value.
        /// </summary>
        internal class Arg
        {
            public string Kind;
            public object Value;

            public Arg(string kind, object value)
            {
                Kind = kind;
                Value = value;
            }

            /// <summary>
            /// A console value: int, float, bool or string.
            /// </summary>
            public static Arg From(object value) => new Arg(value is int ? "int" : value is float ? "float" : value is bool ? "bool" : "string", value);

            public override string ToString()
            {
                switch (Kind)
                {
                    case "null": return "null";
                    case "string": return "string \"" + Value + "\"";
                    case "object": return "object " + Value;
                    case "vector": var v = (float[]) Value; return "vector " + Vector(v[0], v[1], v[2]);
                    case "entity": var e = ((byte, ushort)) Value; return "entity " + (e.Item1 < TypeNames.Length ? TypeNames[e.Item1] : e.Item1.ToString()) + " " + e.Item2;
                    case "binary": return "binary " + Convert.ToHexString((byte[]) Value);
                    default: return Kind + " " + string.Format(CultureInfo.InvariantCulture, "{0}", Value);
                }
            }

            /// <summary>
            /// Writes the EventInternalClass.Argument form: the payload at 0, the type tag at 12.
            /// </summary>
            public void Write(IntPtr memory, int size)
            {
                for (var i = 0; i < size; i++) Marshal.WriteByte(memory, i, 0);
                byte tag;
                switch (Kind)
                {
                    case "int": tag = 0; Marshal.WriteInt32(memory, (int) Value); break;
                    case "uint": tag = 0; Marshal.WriteInt32(memory, unchecked((int) (uint) Value)); break;
                    case "long": tag = 1; Marshal.WriteInt64(memory, (long) Value); break;
                    case "ulong": tag = 1; Marshal.WriteInt64(memory, unchecked((long) (ulong) Value)); break;
                    case "float": tag = 2; Marshal.Copy(BitConverter.GetBytes((float) Value), 0, memory, 4); break;
                    case "string": tag = 3; Marshal.WriteIntPtr(memory, Marshal.StringToCoTaskMemUTF8((string) Value)); break;
                    // A bool field is marshalled as a four-byte BOOL.
                    case "bool": tag = 4; Marshal.WriteInt32(memory, (bool) Value ? 1 : 0); break;
                    case "vector": tag = 5; Marshal.Copy(Floats((float[]) Value), 0, memory, 12); break;
                    case "object": tag = 6; Marshal.WriteIntPtr(memory, Marshal.StringToCoTaskMemUTF8((string) Value)); break;
                    case "binary": tag = 8; break;
                    case "entity":
                        tag = 10;
                        var e = ((byte, ushort)) Value;
                        Marshal.WriteByte(memory, e.Item1);
                        Marshal.WriteInt16(memory, 1, unchecked((short) e.Item2));
                        break;
                    default: tag = 9; break;
                }
                Marshal.WriteByte(memory, 12, tag);
            }
        }
    }
}
