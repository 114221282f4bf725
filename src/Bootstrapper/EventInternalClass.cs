/*
 * Connects a native server host to the managed scripting layer through a shared value format, a
 * binding step and a set of callbacks. Argument is a 13-byte tagged union that converts managed
 * values to a flat native form and back. Initialize must run first: it binds every public static
 * field of Rage to a native function pointer the host resolves by name, then starts GameServer.
 * The On* callbacks turn raw ids and pointers into Player, Vehicle and other entities via Entities
 * and EntityManager, then dispatch them through GameServer's event, command, remote and local
 * handlers. Tick drives per-frame work and Unload handles shutdown.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ZenveRexAPI;
using VelsaRia;
using Newtonsoft.Json;
using RAGE;

namespace Bootstrapper
{
    /// <summary>
    /// Static entry points with plain parameters (ids, pointers, lengths), so they can be called
    /// from native code without managed objects crossing the boundary.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
    internal class EventInternalClass
    {
        internal delegate void SetValueDelegate(IntPtr value);

        /// <summary>
        /// The host's resolver: a native's name (a Rage field name) to its function pointer, or
        /// zero when the host has no such native.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate IntPtr NativeResolverDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string name);

        /// <summary>
        /// Every payload starts at offset 0 and only the Type byte at offset 12 tells which
        /// overlapping field is valid. The 12 bytes before it fit the largest payload, three floats
        /// of a Vector3, so Size is 13.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 13)]
        public struct Argument
        {
            /// <summary>
            /// Numeric values are the wire tags stored in Type. FromObject never produces
            /// MsgPackObject or BinaryBuffer, and ToObject returns null for them.
            /// </summary>
            public enum ArgumentTypes
            {
                Int32 = 0,
                Int64 = 1,
                Float = 2,
                String = 3,
                Boolean = 4,

                Vector3 = 5,

                Object = 6,

                MsgPackObject = 7,

                BinaryBuffer = 8,

                Null = 9,

                Entity = 10
            }
            /// <summary>
            /// These overlapping fields share the same low bytes, so writing one overwrites the
            /// others; read only the field that matches Type.
            /// </summary>
            [FieldOffset(0)] public Int32 Int32Value;

            [FieldOffset(0)] public UInt32 UInt32Value;

            [FieldOffset(0)] public Int64 Int64Value;

            [FieldOffset(0)] public UInt64 UInt64Value;

            [FieldOffset(0)] public float FloatValue;

            [FieldOffset(0)] public bool BoolValue;

            /// <summary>
            /// An entity is packed as one type byte followed by a 16-bit id at offset 1, which is
            /// the same pair EntityManager.GetAt takes back in ToObject.
            /// </summary>
            [FieldOffset(0)] public byte EntityType;
            [FieldOffset(1)] public ushort EntityId;

            /// <summary>
            /// StringValue and ObjectPtrValue alias the same pointer, so ToObject can read an
            /// Object-tagged JSON string through either name.
            /// </summary>
            [FieldOffset(0)] public IntPtr StringValue;

            [FieldOffset(0)] public IntPtr ObjectPtrValue;

            [FieldOffset(0)] public float VectorX;
            [FieldOffset(4)] public float VectorY;
            [FieldOffset(8)] public float VectorZ;

            /// <summary>
            /// Type sits after the widest payload, so no value write can clobber it.
            /// </summary>
            [FieldOffset(12)] public byte Type;

            /// <summary>
            /// Maps a managed value to its wire form by TypeCode. String, Char and Object-tagged
            /// results own unmanaged UTF-8 memory until FreeStrings releases it. Unlisted type
            /// codes such as DateTime or DBNull come out tagged Null.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
            public static Argument FromObject(object obj)
            {
                Argument arg = new Argument();
                // A null reference has no runtime type to switch on, so it is tagged Null before
                // GetType is reached.
                if (obj == null)
                {
                    arg.Type = (byte)ArgumentTypes.Null;
                    return arg;
                }

                var tp = obj.GetType();
                var typeCode = System.Type.GetTypeCode(tp);
                switch (typeCode)
                {
                    case TypeCode.Int32:
                        arg.Type = (byte)ArgumentTypes.Int32;
                        arg.Int32Value = (int)obj;
                        return arg;
                    // Convert.ToInt32 widens the small integer types and rounds a decimal to the
                    // nearest integer, ties to even, so 2.5m becomes 2. A decimal outside the int
                    // range makes Convert throw OverflowException.
                    case TypeCode.Byte:
                    case TypeCode.Decimal:
                    case TypeCode.Int16:
                    case TypeCode.SByte:
                    case TypeCode.UInt16:
                        arg.Type = (byte)ArgumentTypes.Int32;
                        arg.Int32Value = Convert.ToInt32(obj);
                        return arg;
                    // Tagged Int32 but written as raw unsigned bits, so ToObject reads it back
                    // signed: 3000000000 returns as -1294967296. UInt64 below behaves the same way
                    // through Int64.
                    case TypeCode.UInt32:
                        arg.Type = (byte)ArgumentTypes.Int32;
                        arg.UInt32Value = (UInt32)obj;
                        return arg;
                    case TypeCode.Int64:
                        arg.Type = (byte)ArgumentTypes.Int64;
                        arg.Int64Value = (Int64)obj;
                        return arg;
                    case TypeCode.UInt64:
                        arg.Type = (byte)ArgumentTypes.Int64;
                        arg.UInt64Value = (UInt64)obj;
                        return arg;
                    // Doubles are narrowed to float, so they lose precision on the way out.
                    case TypeCode.Single:
                    case TypeCode.Double:
                        arg.Type = (byte)ArgumentTypes.Float;
                        arg.FloatValue = Convert.ToSingle(obj);
                        return arg;
                    case TypeCode.Boolean:
                        arg.Type = (byte)ArgumentTypes.Boolean;
                        arg.BoolValue = (bool)obj;
                        return arg;
                    // A single char travels as a one-character UTF-8 string and comes back from
                    // ToObject as a string, not a char.
                    case TypeCode.Char:
                        arg.Type = (byte)ArgumentTypes.String;
                        arg.StringValue = Marshal.StringToCoTaskMemUTF8(((char)obj).ToString());
                        return arg;
                    case TypeCode.String:
                        arg.Type = (byte)ArgumentTypes.String;
                        arg.StringValue = Marshal.StringToCoTaskMemUTF8((string)obj);
                        return arg;
                    case TypeCode.Object:
                    {
                        // Tested with is, so any Entity subclass matches. NetHandle and Vector3
                        // below need an exact type match.
                        if (obj is Entity)
                        {
                            arg.Type = (byte)ArgumentTypes.Entity;
                            NetHandle handle = ((Entity)obj).Handle;
                            arg.EntityType = (byte)handle.Type;
                            arg.EntityId = handle.Value;
                            return arg;
                        }
                        if (tp == typeof(NetHandle))
                        {
                            arg.Type = (byte)ArgumentTypes.Entity;
                            NetHandle handle = (NetHandle)obj;
                            arg.EntityType = (byte)handle.Type;
                            arg.EntityId = handle.Value;
                            return arg;
                        }
                        if (tp == typeof (Vector3))
                        {
                            arg.Type = (byte) ArgumentTypes.Vector3;
                            Vector3 vec = (Vector3) obj;
                            arg.VectorX = vec.X;
                            arg.VectorY = vec.Y;
                            arg.VectorZ = vec.Z;
                            return arg;
                        }
                        // Any other object is serialized to JSON. ToObject hands back Json.NET's
                        // untyped result for it, not the original type.
                        arg.Type = (byte)ArgumentTypes.Object;
                        // FreeStrings releases this allocation along with the String-tagged ones.
                        arg.StringValue = Marshal.StringToCoTaskMemUTF8(JsonConvert.SerializeObject(obj));
                        return arg;
                    }
                }
                // Only reached for type codes the switch does not list.
                arg.Type = (byte)ArgumentTypes.Null;
                return arg;
            }

            /// <summary>
            /// Converts element by element in order, so the result lines up index for index with
            /// objs. The caller must later pass it to FreeStrings.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
            public static Argument[] FromObject(object[] objs)
            {
                Argument[] args = new Argument[objs.Length];
                for (int i = 0; i < objs.Length; i++)
                {
                    args[i] = Argument.FromObject(objs[i]);
                }
                return args;
            }

            /// <summary>
            /// Reverses FromObject for each tag it writes. Strings and JSON are copied out of
            /// unmanaged memory, so the pointer is not freed or kept. An Entity tag is looked up in
            /// EntityManager, so a destroyed id yields whatever GetAt returns for it.
            /// </summary>
            public object ToObject()
            {
                switch ((ArgumentTypes)Type)
                {
                    case ArgumentTypes.Boolean:
                        return BoolValue;
                    case ArgumentTypes.Float:
                        return FloatValue;
                    case ArgumentTypes.Int32:
                        return Int32Value;
                    case ArgumentTypes.Int64:
                        return Int64Value;
                    case ArgumentTypes.String:
                        {
                            return Marshal.PtrToStringUTF8(StringValue);
                        }
                    case ArgumentTypes.Entity:
                    {
                        return EntityManager.GetAt((EntityType)EntityType, EntityId);
                    }
                    // With no target type, DeserializeObject returns Json.NET's untyped result (a
                    // JObject, a JArray or a primitive), not the type that was serialized.
                    case ArgumentTypes.Object:
                    {
                        return JsonConvert.DeserializeObject(Marshal.PtrToStringUTF8(ObjectPtrValue));
                    }
                    case ArgumentTypes.Vector3:
                        {
                            return new Vector3(VectorX, VectorY, VectorZ);
                        }
                    case ArgumentTypes.Null:
                        return null;
                }
                // Tags with no case, including MsgPackObject, BinaryBuffer and any out-of-range
                // byte, decode to null.
                return null;
            }

            /// <summary>
            /// Builds a new array of the same length and decodes each Argument in order.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
            public static object[] ToObject(Argument[] args)
            {
                object[] objs = new object[args.Length];

                for (int i = 0; i < args.Length; i++)
                {
                    objs[i] = args[i].ToObject();
                }

                return objs;
            }

            /// <summary>
            /// Releases the String-tagged arguments and the Object-tagged JSON strings that
            /// FromObject allocated.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
            public static void FreeStrings(Argument[] args)
            {
                // Only the two tags that carry a FromObject allocation are freed; numeric, vector
                // and entity arguments hold no pointer. The zeroing free clears the bytes before
                // release.
                for (int i = 0; i < args.Length; i++)
                    if (args[i].Type == (byte)ArgumentTypes.String || args[i].Type == (byte)ArgumentTypes.Object)
                        Marshal.ZeroFreeCoTaskMemUTF8(args[i].StringValue);
            }
        }

        /// <summary>
        /// Must run before anything calls through Rage, because each field is a delegate that stays
        /// unassigned until its native is found here.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void Initialize(IntPtr nativeResolver)
        {
            var resolve = Marshal.GetDelegateForFunctionPointer<NativeResolverDelegate>(nativeResolver);
            // The field name is the lookup key, so renaming a Rage field changes which native it
            // binds to.
            foreach (var field in typeof(Rage).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                var native = resolve(field.Name);
                // A zero pointer means the host has no such native, and the field keeps its
                // previous value instead of holding a delegate to address zero. Each field's
                // declared delegate type fixes the signature used to call the native.
                if (native != IntPtr.Zero)
                    field.SetValue(null, Marshal.GetDelegateForFunctionPointer(native, field.FieldType));
            }

            // Started only after binding, so startup code can already call the bound natives.
            GameServer.Start();
        }

        /// <summary>
        /// Decodes count Arguments laid out one after another, as the host hands event arguments
        /// over.
        /// </summary>
        private static object[] ToObjects(IntPtr args, int count)
        {
            var objects = new object[count];
            // Elements sit back to back at the marshaled size of Argument, so element i starts at
            // args + i * that size; with count 0 the loop never reads the pointer and an empty
            // array is returned.
            for (var i = 0; i < count; i++)
                objects[i] = Marshal.PtrToStructure<Argument>(args + i * Marshal.SizeOf<Argument>()).ToObject();
            return objects;
        }

        /// <summary>
        /// Looks up the sending player by id and hands the hashed event name and decoded arguments
        /// to the remote event handler.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerRemoteEvent(ushort playerId, ulong eventNameHash, IntPtr args, int count)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.RemoteEventHandler.Parse(client, eventNameHash, ToObjects(args, count));
        }

        /// <summary>
        /// The host's answer to Rage.TriggerLocalEvent, with the arguments pushed before it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnLocalEvent(ulong eventNameHash, IntPtr args, int count)
        {
            GameServer.LocalEventHandler.Parse(eventNameHash, ToObjects(args, count));
        }

        /// <summary>
        /// Turns the host's report of an off-thread call into a managed exception that points to
        /// NAPI.Task.Run.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnThreadingException()
        {
            throw new Exception("Non-thread-safe API has been invoked out of main thread. Check NAPI.Task.Run.");
        }

        /// <summary>
        /// Each of these entity callbacks resolves the ids through the matching Entities pool and
        /// raises one event with the arguments in the array order shown, which is the order
        /// handlers receive them.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerPickup(ushort playerId, ushort pickupId)
        {
            var client = Entities.Players.GetAt(playerId);
            var pickup = Entities.Pickups.GetAt(pickupId);
            GameServer.EventHandler.Parse(Event.PlayerPickup, new object[] {client, pickup});
        }
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerDetotnateStickies(ushort playerId)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerDetonateStickies, new object[] {client});
        }
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleDoorBreak(ushort vehicleId, int index)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.VehicleDoorBreak, new object[] {vehicle, index});
        }
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleTyreBurst(ushort vehicleId, int index)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.VehicleTyreBurst, new object[] {vehicle, index});
        }
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleWindowSmash(ushort vehicleId, int index)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.VehicleWindowSmash, new object[] {vehicle, index});
        }
        /// <summary>
        /// The entity is registered for every type, but the event is raised only when it is not a
        /// player.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnEntityCreated(byte type, ushort id)
        {
            // The entity is registered even for players, so later Players.GetAt lookups succeed. A
            // player's arrival is announced as PlayerConnected in OnPlayerReady instead.
            Entity entity = EntityManager.Create((EntityType)type, id);
            if ((EntityType)type != EntityType.Player)
                GameServer.EventHandler.Parse(Event.EntityCreated, new object[] {entity});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnEntityDestroyed(byte type, ushort id)
        {
            // The event is raised before the entity is marked dead and removed, so EntityDeleted
            // handlers still see it registered and alive.
            Entity entity = EntityManager.GetAt((EntityType)type, id);
            if ((EntityType)type != EntityType.Player)
                GameServer.EventHandler.Parse(Event.EntityDeleted, new object[] {entity});
            // Cleared before Destroy, so managed code still holding this instance can tell it no
            // longer refers to a live entity.
            entity.IsInstanceAlive = false;
            EntityManager.Destroy((EntityType)type, id);
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnEntityModelChange(byte type, ushort id, uint model)
        {
            Entity entity = EntityManager.GetAt((EntityType) type, id);
            GameServer.EventHandler.Parse(Event.EntityModelChange, new object[] {entity, model});
        }

        /// <summary>
        /// Returns whether the connection should be refused. The result is the Cancel flag that any
        /// IncomingConnection handler sets on the shared CancelEventArgs.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static bool OnIncomingConnection(IntPtr ipPtr, int ipLen, IntPtr serialPtr, int serialLen,
            IntPtr rgscPtr, int rgscLen, UInt64 rgscId)
        {
            // Each string is read as ANSI with an explicit byte length, so the host buffers do not
            // need terminators.
            string ip = Marshal.PtrToStringAnsi(ipPtr, ipLen);
            string serial = Marshal.PtrToStringAnsi(serialPtr, serialLen);
            string rgscNickname = Marshal.PtrToStringAnsi(rgscPtr, rgscLen);
            var canc = new CancelEventArgs();

            GameServer.EventHandler.Parse(Event.IncomingConnection,
                new object[]
                {
                    ip, serial, rgscNickname, rgscId, canc
                });

            return canc.Cancel;
        }

        /// <summary>
        /// The connected event fires first, then the stored world-prop deletions are replayed for
        /// this player, then the optional auto-spawn at the default location and heading.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerReady(ushort playerId)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerConnected, new object[] {client});

            // Each stored tuple supplies the three values DeletePlayerWorldProp takes, in item
            // order.
            if (GameServer.DeletedWorldProps.Any())
              GameServer.DeletedWorldProps.ForEach(x => NAPI.Player.DeletePlayerWorldProp(client, x.Item1, x.Item2, x.Item3));

            if (GameServer.AutoConnectSpawn) NAPI.Player.SpawnPlayer(client, GameServer.DefaultSpawnLocation, GameServer.DefaultSpawnLocationHeading);
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerQuit(ushort playerId, byte type, IntPtr kickReasonPtr)
        {
            // A zero pointer stands for no reason and becomes an empty string rather than being
            // passed to PtrToStringUTF8.
            string reason = kickReasonPtr == IntPtr.Zero ? "" : Marshal.PtrToStringUTF8(kickReasonPtr);
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerDisconnected, new object[] {client, (DisconnectionType) type ,reason});
            // Logged out of the ACL only after PlayerDisconnected, so handlers still see the
            // client's logged-in state.
            GameServer.ACL.LogOutClient(client);
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerSpawn(ushort playerId)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerSpawn, new object[] {client});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerDamage(ushort playerId, float healthLoss, float armorLoss)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerDamage, new object[] {client, healthLoss, armorLoss});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerWeaponChange(ushort playerId, uint oldWeapon, uint newWeapon)
        {
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerWeaponSwitch, new object[] {client, (WeaponHash) oldWeapon, (WeaponHash) newWeapon});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerCommand(ushort player, IntPtr commandPtr, int len)
        {
            // The text is UTF-16 and len counts characters, not bytes.
            string command = Marshal.PtrToStringUni(commandPtr, len);
            Player c = Entities.Players.GetAt(player);

            // With the ACL disabled every command is allowed. Otherwise only the first
            // whitespace-separated word with leading slashes removed is checked, so "/kick bob" is
            // checked as "kick".
            bool hasAccessToCommand = true;
            if (GameServer.ACLEnabled)
                hasAccessToCommand = GameServer.ACL.DoesUserHaveAccessToCommand(c, command.Split().First().TrimStart('/'));

            if (hasAccessToCommand)
            {
                // A false result from Parse sends GameServer.ErrorCmd to the player, and only when
                // default command messages are on.
                if (!GameServer.CommandHandler.Parse(c, command) && GameServer.GlobalDefaultCommandMessages)
                    NAPI.Chat.SendChatMessageToPlayer(c, GameServer.ErrorCmd, true);
            }
            else if (GameServer.GlobalDefaultCommandMessages)
                NAPI.Chat.SendChatMessageToPlayer(c, "You don't have access to this command!", true);
        }

        /// <summary>
        /// ChatMessage is always raised. Broadcasting and logging happen only when GlobalChat is
        /// on, because the early return also skips the log line.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerChat(ushort player, IntPtr textPtr, int len)
        {
            string text = Marshal.PtrToStringUni(textPtr, len);
            Player c = Entities.Players.GetAt(player);

            GameServer.EventHandler.Parse(Event.ChatMessage, new object[] {c, text});

            if (!GameServer.GlobalChat) return;
            NAPI.Chat.SendChatMessageToAll(c.Name, text, true);

            if (GameServer.LogChat)
                NAPI.Util.ConsoleOutput(string.Format("[{0:hh:mm:ss}][{1}]{2}: {3}", DateTime.Now, c.Value, c.Name, text));
        }

        /// <summary>
        /// Seat ids are signed bytes and reach handlers unchanged.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerStartEnterVehicle(ushort playerId, ushort vehicleId, sbyte seatId)
        {
            var client = Entities.Players.GetAt(playerId);
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.PlayerEnterVehicleAttempt, new object[] {client, vehicle, seatId});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerEnterVehicle(ushort playerId, ushort vehicleId, sbyte seatId)
        {
            var client = Entities.Players.GetAt(playerId);
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.PlayerEnterVehicle, new object[] {client, vehicle, seatId});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerStartExitVehicle(ushort playerId, ushort vehicleId)
        {
            var client = Entities.Players.GetAt(playerId);
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.PlayerExitVehicleAttempt, new object[] {client, vehicle});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerExitVehicle(ushort playerId, ushort vehicleId)
        {
            var client = Entities.Players.GetAt(playerId);
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.PlayerExitVehicle, new object[] {client, vehicle});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerDeath(ushort player, uint reason, ushort killerId)
        {
            Player client = Entities.Players.GetAt(player);
            // The killer id goes through the same player lookup as the victim, so handlers get
            // whatever GetAt returns for that id. The reason is passed as the raw uint.
            Player killer = Entities.Players.GetAt(killerId);
            GameServer.EventHandler.Parse(Event.PlayerDeath, new object[] {client, killer, reason});

            if (!GameServer.AutoRespawn)
                return;

            // The respawn is queued through NAPI.Task.Run with 4000 as its second argument instead
            // of spawning inside this callback.
            NAPI.Task.Run(() => NAPI.Player.SpawnPlayer(client, GameServer.DefaultSpawnLocation, GameServer.DefaultSpawnLocationHeading), 4000);
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleDeath(ushort vehicle, uint reason, ushort killer)
        {
            Vehicle v = Entities.Vehicles.GetAt(vehicle);
            GameServer.EventHandler.Parse(Event.VehicleDeath, new object[] {v});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleDamage(ushort vehicleId, float bodyHealthLoss, float engineHealthLoss)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.VehicleDamage, new object[] {vehicle, bodyHealthLoss, engineHealthLoss});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleSirenToggle(ushort vehicleId, bool toggle)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            
            GameServer.EventHandler.Parse(Event.VehicleSirenToggle, new object[] {vehicle});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnVehicleHornToggle(ushort vehicleId)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            GameServer.EventHandler.Parse(Event.VehicleHornToggle, new object[] { vehicle });
        }

        /// <summary>
        /// Both ids are looked up in the vehicle pool, so the trailer is handed to handlers as a
        /// Vehicle.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnTrailerAttached(ushort vehicleId, ushort trailerId)
        {
            var vehicle = Entities.Vehicles.GetAt(vehicleId);
            Vehicle trailer = Entities.Vehicles.GetAt(trailerId);
            GameServer.EventHandler.Parse(Event.VehicleTrailerChange, new object[] {vehicle, trailer});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerEnterColshape(ushort playerId, ushort colshapeId)
        {
            var client = Entities.Players.GetAt(playerId);
            var shape = Entities.Colshapes.GetAt(colshapeId);
            // The shape's own enter callback runs before the global PlayerEnterColshape event, and
            // both receive the same instances.
            shape.InvokeEnterColshape(client);
            GameServer.EventHandler.Parse(Event.PlayerEnterColshape, new object[] {shape, client});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerExitColshape(ushort playerId, ushort colshapeId)
        {
            var client = Entities.Players.GetAt(playerId);
            var shape = Entities.Colshapes.GetAt(colshapeId);
            shape.InvokeExitColshape(client);
            GameServer.EventHandler.Parse(Event.PlayerExitColshape, new object[] {shape, client});
        }

        /// <summary>
        /// Checkpoint events pass the checkpoint first and the player second, matching the colshape
        /// events.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerEnterCheckpoint(ushort playerId, ushort checkpointId)
        {
            var checkpoint = Entities.Checkpoints.GetAt(checkpointId);
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerEnterCheckpoint, new object[] {checkpoint, client});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void OnPlayerExitCheckpoint(ushort playerId, ushort checkpointId)
        {
            var checkpoint = Entities.Checkpoints.GetAt(checkpointId);
            var client = Entities.Players.GetAt(playerId);
            GameServer.EventHandler.Parse(Event.PlayerExitCheckpoint, new object[] {checkpoint, client});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void Tick()
        {
            // Queued tasks are pulsed before Update handlers run, so work scheduled through the
            // task queue lands ahead of this tick's update.
            TaskMngr.Pulse();
            GameServer.EventHandler.Parse(Event.Update, new object[] {});
        }

        [System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical]
        public static void Unload()
        {
            VelsaRia.Program.Output("Shutting down..");
            // ResourceStop is raised while players are still connected, so handlers can reach them
            // before every player is kicked.
            GameServer.EventHandler.Parse(Event.ResourceStop, new object[] {});
            NAPI.Pools.GetAllPlayers().ForEach(player => player.Kick("Server Shutdown."));
        }
    }
}
