// Stand-in for the native game server (see README): the natives the bridge calls, each named as
// its Rage field, over the in-memory World. Getters give values back in the layout their callers
// read.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static Server.World;

namespace Server
{
    internal static unsafe partial class Natives
    {
        private const byte PlayerType = 0, VehicleType = 1, ObjectType = 2, BlipType = 4, CheckpointType = 5, MarkerType = 6,
            ColshapeType = 7, TextLabelType = 8, DummyEntityType = 9, PedType = 10;

        #region Entities

        private static uint GetEntityDimension(ushort id, byte type) => Get(type, id).Dimension;
        private static void SetEntityDimension(ushort id, byte type, uint dimension) => Get(type, id).Dimension = dimension;
        private static uint GetEntityModel(ushort id, byte type) => Get(type, id).Model;

        private static void SetEntityModel(ushort id, byte type, uint model)
        {
            if (!Exists(type, id)) return;
            Get(type, id).Model = model;
            Host.Current.Call("OnEntityModelChange", type, id, model);
        }

        private static void SetEntityTransparency(ushort id, byte type, byte alpha) => Get(type, id).Alpha = alpha;
        private static byte GetEntityTransparency(ushort id, byte type) => Get(type, id).Alpha;

        private static void GetEntityPositionInternal(ushort id, byte type, float* output) => Copy(Get(type, id).Position, output);
        private static void GetEntityRotationInternal(ushort id, byte type, float* output) => Copy(Get(type, id).Rotation, output);

        private static void Copy(float[] vector, float* output)
        {
            for (var i = 0; i < 3; i++) output[i] = vector[i];
        }

        private static void SetEntityPosition(ushort id, byte type, float x, float y, float z) => Get(type, id).Position = new[] { x, y, z };
        private static void SetEntityRotation(ushort id, byte type, float x, float y, float z) => Get(type, id).Rotation = new[] { x, y, z };

        private static IntPtr GetEntityVelocity(ushort id, byte type)
        {
            var v = Get(type, id).Velocity;
            return KeepVector(v[0], v[1], v[2]);
        }

        private static void SetEntityVelocity(ushort id, byte type, float x, float y, float z) => Get(type, id).Velocity = new[] { x, y, z };

        private static void DeleteEntity(ushort id, byte type)
        {
            if (Exists(type, id)) Host.Current.Destroy(type, id);
        }

        private static bool DoesEntityExist(ushort id, byte type) => Exists(type, id);

        private static bool DoesEntityExistForPlayer(ushort id, ushort entity, byte type) =>
            Exists(type, entity) && (Get(type, entity).Dimension == uint.MaxValue || Get(type, entity).Dimension == Get(PlayerType, id).Dimension);

        private static ushort CreateObject(uint model, float x, float y, float z, float rotX, float rotY, float rotZ, byte alpha, uint dimension) =>
            Create(ObjectType, model, x, y, z, dimension, e => { e.Rotation = new[] { rotX, rotY, rotZ }; e.Alpha = alpha; });

        private static ushort CreatePed(uint model, float x, float y, float z, float heading, bool dynamic, bool invincible, bool frozen, bool controlLocked, uint dimension) =>
            Create(PedType, model, x, y, z, dimension, e =>
            {
                e.Rotation[2] = heading;
                e.Set("Dynamic", dynamic);
                e.Set("Invincible", invincible);
                e.Set("Frozen", frozen);
                e.Set("ControlLocked", controlLocked);
                e.Set("Controller", ushort.MaxValue);
            });

        private static ushort GetPedController(ushort id) => Get(PedType, id).Get("Controller", ushort.MaxValue);
        private static void SetPedController(ushort id, ushort controller) => Get(PedType, id).Set("Controller", controller);

        #endregion

        #region Blips, markers, checkpoints, text labels

        private static ushort CreateBlip(uint model, float x, float y, float z, float scale, byte color, string name, byte alpha, float drawDistance, bool shortRange, short rotation, uint dimension) =>
            Create(BlipType, model, x, y, z, dimension, e =>
            {
                e.Set("Scale", scale);
                e.Set("Color", (int) color);
                e.Set("Name", name);
                e.Alpha = alpha;
                e.Set("DrawDistance", drawDistance);
                e.Set("ShortRange", shortRange);
                e.Rotation[2] = rotation;
            });

        private static void SetBlipColor(ushort id, int color) => Get(BlipType, id).Set("Color", color);
        private static int GetBlipColor(ushort id) => Get(BlipType, id).Get<int>("Color");
        private static void SetBlipName(ushort id, string name) => Get(BlipType, id).Set("Name", name);
        private static IntPtr GetBlipName(ushort id) => KeepString(Get(BlipType, id).Get<string>("Name"));
        private static void SetBlipShortRange(ushort id, bool shortRange) => Get(BlipType, id).Set("ShortRange", shortRange);
        private static bool GetBlipShortRange(ushort id) => Get(BlipType, id).Get<bool>("ShortRange");
        private static void SetBlipScale(ushort id, float scale) => Get(BlipType, id).Set("Scale", scale);
        private static float GetBlipScale(ushort id) => Get(BlipType, id).Get<float>("Scale");

        private static ushort CreateMarker(uint model, float x, float y, float z, float rotX, float rotY, float rotZ, float dirX, float dirY, float dirZ, float scale, int color, uint dimension) =>
            Create(MarkerType, model, x, y, z, dimension, e =>
            {
                e.Rotation = new[] { rotX, rotY, rotZ };
                e.Set("Direction", new[] { dirX, dirY, dirZ });
                e.Set("Scale", scale);
                e.Set("Color", color);
            });

        private static int GetMarkerColor(ushort id) => Get(MarkerType, id).Get<int>("Color");
        private static void SetMarkerColor(ushort id, int color) => Get(MarkerType, id).Set("Color", color);
        private static IntPtr GetMarkerDirection(ushort id) => KeepDirection(Get(MarkerType, id));
        private static void SetMarkerDirection(ushort id, float x, float y, float z) => Get(MarkerType, id).Set("Direction", new[] { x, y, z });
        private static float GetMarkerScale(ushort id) => Get(MarkerType, id).Get<float>("Scale");
        private static void SetMarkerScale(ushort id, float scale) => Get(MarkerType, id).Set("Scale", scale);
        private static bool GetMarkerBobUpAndDown(ushort id) => Get(MarkerType, id).Get<bool>("BobUpAndDown");
        private static void SetMarkerBobUpAndDown(ushort id, bool state) => Get(MarkerType, id).Set("BobUpAndDown", state);

        private static IntPtr KeepDirection(Ent ent)
        {
            var d = ent.Get("Direction", new float[3]);
            return KeepVector(d[0], d[1], d[2]);
        }

        private static ushort CreateCheckpoint(uint model, float x, float y, float z, float rotX, float rotY, float rotZ, float scale, int color, uint dimension) =>
            Create(CheckpointType, model, x, y, z, dimension, e =>
            {
                e.Set("Direction", new[] { rotX, rotY, rotZ });
                e.Set("Scale", scale);
                e.Set("Color", color);
            });

        private static int GetCheckpointColor(ushort id) => Get(CheckpointType, id).Get<int>("Color");
        private static void SetCheckpointColor(ushort id, int color) => Get(CheckpointType, id).Set("Color", color);
        private static IntPtr GetCheckpointDirection(ushort id) => KeepDirection(Get(CheckpointType, id));
        private static void SetCheckpointDirection(ushort id, float x, float y, float z) => Get(CheckpointType, id).Set("Direction", new[] { x, y, z });
        private static float GetCheckpointScale(ushort id) => Get(CheckpointType, id).Get<float>("Scale");
        private static void SetCheckpointScale(ushort id, float scale) => Get(CheckpointType, id).Set("Scale", scale);

        private static ushort CreateTextLabel(string text, float x, float y, float z, int font, int color, float range, bool seethrough, uint dimension) =>
            Create(TextLabelType, 0, x, y, z, dimension, e =>
            {
                e.Set("Text", text);
                e.Set("Font", font);
                e.Set("Color", color);
                e.Set("Range", range);
                e.Set("Seethrough", seethrough);
            });

        private static int GetTextLabelColor(ushort id) => Get(TextLabelType, id).Get<int>("Color");
        private static void SetTextLabelColor(ushort id, int color) => Get(TextLabelType, id).Set("Color", color);
        private static IntPtr GetTextLabelText(ushort id) => KeepString(Get(TextLabelType, id).Get<string>("Text"));
        private static void SetTextLabelText(ushort id, string text) => Get(TextLabelType, id).Set("Text", text);
        private static bool GetTextLabelSeethrough(ushort id) => Get(TextLabelType, id).Get<bool>("Seethrough");
        private static void SetTextLabelSeethrough(ushort id, bool seethrough) => Get(TextLabelType, id).Set("Seethrough", seethrough);
        private static float GetTextLabelRange(ushort id) => Get(TextLabelType, id).Get<float>("Range");
        private static void SetTextLabelRange(ushort id, float range) => Get(TextLabelType, id).Set("Range", range);

        #endregion

        #region Colshapes

        /// <summary>
        /// Each shape keeps a test of its geometry: circles ignore height, cylinders rise from
        /// their base, rectangles and boxes span from their first corner.
        /// </summary>
        private static ushort Shape(float x, float y, float z, uint dimension, Func<float, float, float, bool> within) =>
            Create(ColshapeType, 0, x, y, z, dimension, e => e.Set("Within", within));

        private static float Square(float f) => f * f;

        private static ushort CreateCircleColShape(float x, float y, float range, uint dimension) =>
            Shape(x, y, 0, dimension, (px, py, pz) => Square(px - x) + Square(py - y) <= range * range);

        private static ushort CreateSphereColShape(float x, float y, float z, float range, uint dimension) =>
            Shape(x, y, z, dimension, (px, py, pz) => Square(px - x) + Square(py - y) + Square(pz - z) <= range * range);

        private static ushort CreateCylinderColShape(float x, float y, float z, float range, float height, uint dimension) =>
            Shape(x, y, z, dimension, (px, py, pz) => Square(px - x) + Square(py - y) <= range * range && pz >= z && pz <= z + height);

        private static ushort Create2DColShape(float x, float y, float width, float height, uint dimension) =>
            Shape(x, y, 0, dimension, (px, py, pz) => px >= x && px <= x + width && py >= y && py <= y + height);

        private static ushort Create3DColShape(float x, float y, float z, float x2, float y2, float z2, uint dimension) =>
            Shape(x, y, z, dimension, (px, py, pz) =>
                px >= Math.Min(x, x2) && px <= Math.Max(x, x2) && py >= Math.Min(y, y2) && py <= Math.Max(y, y2) && pz >= Math.Min(z, z2) && pz <= Math.Max(z, z2));

        private static bool IsPointWithinColshape(ushort id, float x, float y, float z) =>
            Get(ColshapeType, id).Get<Func<float, float, float, bool>>("Within")?.Invoke(x, y, z) ?? false;

        #endregion

        #region Dummy entities

        private static ushort CreateDummyEntity(int type, int count, ulong* key, uint dimension)
        {
            var values = TakePushed(count);
            return Create(DummyEntityType, 0, 0, 0, 0, dimension, e =>
            {
                e.Set("DummyType", type);
                for (var i = 0; i < values.Count; i++) e.SharedData[key[i]] = values[i];
            });
        }

        private static int GetDummyEntityType(ushort id) => Get(DummyEntityType, id).Get<int>("DummyType");
        private static void SetDummyEntityType(ushort id, int dummyType) => Get(DummyEntityType, id).Set("DummyType", dummyType);

        #endregion

        #region World

        private static int _hours = 12, _minutes, _seconds;
        private static string _weather = "CLEAR";

        /// <summary>
        /// Set as hours | minutes &lt;&lt; 8 | seconds &lt;&lt; 16, read back as hours &lt;&lt; 24 | minutes &lt;&lt; 16 | seconds &lt;&lt; 8.
        /// </summary>
        private static void SetTime(int time)
        {
            _hours = time & 0xFF;
            _minutes = (time >> 8) & 0xFF;
            _seconds = (time >> 16) & 0xFF;
            Print(string.Format("time to all: {0:00}:{1:00}:{2:00}", _hours, _minutes, _seconds));
        }

        private static int GetTime() => (_hours << 24) | (_minutes << 16) | (_seconds << 8);

        private static void SetWeather(string name)
        {
            _weather = name;
            Print("weather to all: " + name);
        }

        private static IntPtr GetWeather() => KeepString(_weather);

        /// <summary>
        /// IPL requests and removals, like the time, weather and world prop removals in this
        /// region, are only printed in this stub, where a real server sends them to the game
        /// clients.
        /// </summary>
        private static void RequestIpl(string ipl) => Print("request ipl to all: " + ipl);
        private static void RemoveIpl(string ipl) => Print("remove ipl to all: " + ipl);

        private static void RemoveObject(ushort id, uint model, float x, float y, float z, float radius) =>
            Print(string.Format("remove world prop {0} at {1} radius {2} to {3}", model, Vector(x, y, z), radius, id));

        #endregion

        #region Pushed values and what goes to clients

        private static void PushEventNull() => Pushed.Add(new Arg("null", null));
        private static void PushEventInt32(int value) => Pushed.Add(new Arg("int", value));
        private static void PushEventInt64(long value) => Pushed.Add(new Arg("long", value));
        private static void PushEventUInt32(uint value) => Pushed.Add(new Arg("uint", value));
        private static void PushEventUInt64(ulong value) => Pushed.Add(new Arg("ulong", value));
        private static void PushEventFloat(float value) => Pushed.Add(new Arg("float", value));
        private static void PushEventVector(float x, float y, float z) => Pushed.Add(new Arg("vector", new[] { x, y, z }));
        private static void PushEventEntity(ushort id, byte type) => Pushed.Add(new Arg("entity", (type, id)));
        private static void PushEventBoolean(bool v) => Pushed.Add(new Arg("bool", v));
        private static void PushEventString(string str) => Pushed.Add(new Arg("string", str));
        private static void PushEventObject(string str) => Pushed.Add(new Arg("object", str));

        private static IntPtr PushEventBinBuffer(byte* buffer, int length)
        {
            Pushed.Add(new Arg("binary", new ReadOnlySpan<byte>(buffer, length).ToArray()));
            return IntPtr.Zero;
        }

        private static void TriggerClientEvent(ushort id, ulong text) => ClientEvent(text, Receivers(new[] { id }), TakePushed());
        private static void TriggerClientEventForAll(ulong text) => ClientEvent(text, Receivers(All(PlayerType)), TakePushed());
        private static void TriggerClientEventInDimension(uint dimension, ulong text) => ClientEvent(text, Receivers(PlayersIn(dimension)), TakePushed());

        private static void TriggerClientEventInRange(float x, float y, float z, float range, uint dimension, ulong text) =>
            ClientEvent(text, Receivers(PlayersInRange(x, y, z, range, dimension)), TakePushed());

        private static void TriggerClientEventForPlayers(ushort[] players, int playersCount, ulong text) =>
            ClientEvent(text, Receivers(players.Take(playersCount)), TakePushed());

        /// <summary>
        /// Client events are not delivered in this stub: the event hash, the receivers and the
        /// values taken for the event are only printed, where a real server sends them to each
        /// receiving player's game client.
        /// </summary>
        private static void ClientEvent(ulong hash, string receivers, List<Arg> args) =>
            Print(string.Format("event 0x{0:x16} to {1}: {2}", hash, receivers, Show(args)));

        private static void InvokeNativeForPlayer(ushort id, ulong hash) => Native(hash, Receivers(new[] { id }));
        private static void InvokeNativeToAll(ulong hash) => Native(hash, Receivers(All(PlayerType)));
        private static void InvokeNativeToPlayersInDimension(uint dimension, ulong hash) => Native(hash, Receivers(PlayersIn(dimension)));

        private static void InvokeNativeToPlayersInRange(float x, float y, float z, float range, uint dimension, ulong hash) =>
            Native(hash, Receivers(PlayersInRange(x, y, z, range, dimension)));

        /// <summary>
        /// Natives meant for clients are only printed here, with the pushed values as their
        /// arguments, where a real server has each receiving client run them.
        /// </summary>
        private static void Native(ulong hash, string receivers) =>
            Print(string.Format("native 0x{0:X16} to {1}: {2}", hash, receivers, Show(TakePushed())));

        /// <summary>
        /// A script's local event goes straight back to the bridge with what was pushed for it.
        /// </summary>
        private static void TriggerLocalEvent(ulong text)
        {
            var args = TakePushed();
            var memory = ToArguments(args);
            Host.Current.Call("OnLocalEvent", text, memory, args.Count);
            FreeArguments(memory, args.Count);
        }

        // The thread-safe forms collect each event's values under its own slot, from any thread.
        private static readonly ConcurrentDictionary<IntPtr, List<Arg>> Slots = new ConcurrentDictionary<IntPtr, List<Arg>>();
        private static long _nextSlot;

        private static IntPtr AllocEvent_TS()
        {
            var slot = (IntPtr) System.Threading.Interlocked.Increment(ref _nextSlot);
            Slots[slot] = new List<Arg>();
            return slot;
        }

        private static IntPtr PushSlot(IntPtr slot, string kind, object value)
        {
            Slots[slot].Add(new Arg(kind, value));
            return slot;
        }

        private static IntPtr PushEventNull_TS(IntPtr eventsSlot) => PushSlot(eventsSlot, "null", null);
        private static IntPtr PushEventInt32_TS(IntPtr eventsSlot, int value) => PushSlot(eventsSlot, "int", value);
        private static IntPtr PushEventInt64_TS(IntPtr eventsSlot, long value) => PushSlot(eventsSlot, "long", value);
        private static IntPtr PushEventUInt32_TS(IntPtr eventsSlot, uint value) => PushSlot(eventsSlot, "uint", value);
        private static IntPtr PushEventUInt64_TS(IntPtr eventsSlot, ulong value) => PushSlot(eventsSlot, "ulong", value);
        private static IntPtr PushEventFloat_TS(IntPtr eventsSlot, float value) => PushSlot(eventsSlot, "float", value);
        private static IntPtr PushEventVector_TS(IntPtr eventsSlot, float x, float y, float z) => PushSlot(eventsSlot, "vector", new[] { x, y, z });
        private static IntPtr PushEventEntity_TS(IntPtr eventsSlot, ushort id, byte type) => PushSlot(eventsSlot, "entity", (type, id));
        private static IntPtr PushEventBoolean_TS(IntPtr eventsSlot, bool v) => PushSlot(eventsSlot, "bool", v);
        private static IntPtr PushEventString_TS(IntPtr eventsSlot, string str) => PushSlot(eventsSlot, "string", str);
        private static IntPtr PushEventObject_TS(IntPtr eventsSlot, string str) => PushSlot(eventsSlot, "object", str);

        private static IntPtr PushEventBinBuffer_TS(IntPtr eventsSlot, byte* buffer, int length) =>
            PushSlot(eventsSlot, "binary", new ReadOnlySpan<byte>(buffer, length).ToArray());

        private static List<Arg> TakeSlot(IntPtr slot) => Slots.TryRemove(slot, out var args) ? args : new List<Arg>();

        private static void TriggerClientEvent_TS(IntPtr eventsSlot, int argsCount, ushort id, ulong evName) =>
            ClientEvent(evName, Receivers(new[] { id }), TakeSlot(eventsSlot));

        private static void TriggerClientEventForAll_TS(IntPtr eventsSlot, int argsCount, ulong evName) =>
            ClientEvent(evName, Receivers(All(PlayerType)), TakeSlot(eventsSlot));

        private static void TriggerClientEventForPlayers_TS(IntPtr eventsSlot, int argsCount, ushort[] players, int playersCount, ulong evName) =>
            ClientEvent(evName, Receivers(players.Take(playersCount)), TakeSlot(eventsSlot));

        #endregion

        #region Shared data

        private static void SetShared(ushort id, byte type, ulong key, Arg value)
        {
            if (value.Kind == "null") Get(type, id).SharedData.Remove(key);
            else Get(type, id).SharedData[key] = value;
        }

        private static void SetEntitySharedDataInt32(ushort id, byte type, ulong key, int data) => SetShared(id, type, key, new Arg("int", data));
        private static void SetEntitySharedDataInt64(ushort id, byte type, ulong key, long data) => SetShared(id, type, key, new Arg("long", data));
        private static void SetEntitySharedDataUInt32(ushort id, byte type, ulong key, uint data) => SetShared(id, type, key, new Arg("uint", data));
        private static void SetEntitySharedDataUInt64(ushort id, byte type, ulong key, ulong data) => SetShared(id, type, key, new Arg("ulong", data));
        private static void SetEntitySharedDataFloat(ushort id, byte type, ulong key, float value) => SetShared(id, type, key, new Arg("float", value));
        private static void SetEntitySharedDataVector(ushort id, byte type, ulong key, float x, float y, float z) => SetShared(id, type, key, new Arg("vector", new[] { x, y, z }));
        private static void SetEntitySharedDataEntity(ushort id, byte type, ulong key, ushort entityid, byte entityType) => SetShared(id, type, key, new Arg("entity", (entityType, entityid)));
        private static void SetEntitySharedDataBoolean(ushort id, byte type, ulong key, bool data) => SetShared(id, type, key, new Arg("bool", data));
        private static void SetEntitySharedDataString(ushort id, byte type, ulong key, string data) => SetShared(id, type, key, new Arg("string", data));

        private static void SetEntitySharedDataBinBuffer(ushort id, byte type, ulong key, byte* buff, int length) =>
            SetShared(id, type, key, new Arg("binary", new ReadOnlySpan<byte>(buff, length).ToArray()));

        /// <summary>
        /// Takes the value pushed before the call; a pushed null resets the key.
        /// </summary>
        private static void SetEntitySharedData(ushort id, byte type, ulong key) => SetShared(id, type, key, TakePushed(1).FirstOrDefault() ?? new Arg("null", null));

        private static void SetEntityMultipleSharedData(ushort id, byte type, int count, ulong* key)
        {
            var values = TakePushed(count);
            for (var i = 0; i < values.Count; i++) SetShared(id, type, key[i], values[i]);
        }

        private static IntPtr GetEntitySharedData(ushort id, byte type, ulong key) => KeepArgument(Get(type, id).SharedData.GetValueOrDefault(key));
        private static bool HasEntitySharedData(ushort id, byte type, ulong key) => Get(type, id).SharedData.ContainsKey(key);

        private static void SetOwnShared(ushort id, ulong key, Arg value)
        {
            if (value.Kind == "null") Get(PlayerType, id).OwnSharedData.Remove(key);
            else Get(PlayerType, id).OwnSharedData[key] = value;
        }

        private static void SetPlayerOwnSharedData(ushort id, ulong key) => SetOwnShared(id, key, TakePushed(1).FirstOrDefault() ?? new Arg("null", null));

        private static void SetPlayerOwnMultipleSharedData(ushort id, int count, ulong* key)
        {
            var values = TakePushed(count);
            for (var i = 0; i < values.Count; i++) SetOwnShared(id, key[i], values[i]);
        }

        private static IntPtr GetPlayerOwnSharedData(ushort id, ulong key) => KeepArgument(Get(PlayerType, id).OwnSharedData.GetValueOrDefault(key));
        private static bool HasPlayerOwnSharedData(ushort id, ulong key) => Get(PlayerType, id).OwnSharedData.ContainsKey(key);

        /// <summary>
        /// One Argument in memory that stays allocated; a missing key is a Null argument.
        /// </summary>
        private static IntPtr KeepArgument(Arg value)
        {
            var memory = Marshal.AllocHGlobal(Host.Current.ArgumentSize);
            (value ?? new Arg("null", null)).Write(memory, Host.Current.ArgumentSize);
            return memory;
        }

        #endregion
    }
}
