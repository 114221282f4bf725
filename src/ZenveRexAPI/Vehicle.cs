/*
 * Wraps a server-side vehicle handle as a typed object whose properties and methods each forward
 * to a matching NAPI.Vehicle call, so every read fetches the current value and every write is
 * passed straight on, with no state kept in the wrapper. Properties fall into two kinds: most pass
 * the vehicle itself, while the model queries cast Model to VehicleHash and so answer for the
 * vehicle's model rather than this instance. The rest of the file declares method attributes that
 * tag server and remote event handlers, a remote-event record, a string-to-object conversion
 * delegate signature, a decoration pair and the enums for disconnect reasons, entity kinds and
 * server events.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ZenveRexAPI
{
    /// <summary>
    /// The class holds no fields of its own, so two wrappers around the same handle read and write
    /// the same underlying vehicle.
    /// </summary>
    public class Vehicle : Entity
    {
        /// <summary>
        /// Being internal, wrappers can only be created inside this assembly; the handle is handed
        /// unchanged to the Entity base.
        /// </summary>
        internal Vehicle(NetHandle handle)
            : base(handle)
        {

        }

        /// <summary>
        /// The controller is found in two steps: the Bootstrapper.Rage delegate is invoked with
        /// this entity's Id, and its result is passed to RAGE.Entities.Players.GetAt to get the
        /// Player.
        /// </summary>
        public Player Controller => RAGE.Entities.Players.GetAt(Bootstrapper.Rage.GetVehicleController.Invoke(Id));

        public int PrimaryColor
        {
            get { return NAPI.Vehicle.GetVehiclePrimaryColor(this); }
            set { NAPI.Vehicle.SetVehiclePrimaryColor(this, value); }
        }
        public int SecondaryColor
        {
            get { return NAPI.Vehicle.GetVehicleSecondaryColor(this); }
            set { NAPI.Vehicle.SetVehicleSecondaryColor(this, value); }
        }
        /// <summary>
        /// Reads return a whole Color, but the setter splits it and passes only its Red, Green and
        /// Blue components, a pattern CustomSecondaryColor and NeonColor follow as well.
        /// </summary>
        public Color CustomPrimaryColor
        {
            get { return NAPI.Vehicle.GetVehicleCustomPrimaryColor(this); }
            set { NAPI.Vehicle.SetVehicleCustomPrimaryColor(this, value.Red, value.Green, value.Blue); }
        }
        public Color CustomSecondaryColor
        {
            get { return NAPI.Vehicle.GetVehicleCustomSecondaryColor(this); }
            set { NAPI.Vehicle.SetVehicleCustomSecondaryColor(this, value.Red, value.Green, value.Blue); }
        }
        public float Health
        {
            get { return NAPI.Vehicle.GetVehicleHealth(this); }
            set { NAPI.Vehicle.SetVehicleHealth(this, value); }
        }
        public int Livery
        {
            get { return NAPI.Vehicle.GetVehicleLivery(this); }
            set { NAPI.Vehicle.SetVehicleLivery(this, value); }
        }
        /// <summary>
        /// Trailer and TraileredBy are read-only here, so this wrapper offers no way to attach or
        /// detach a trailer.
        /// </summary>
        public Vehicle Trailer => NAPI.Vehicle.GetVehicleTrailer(this);
        public Vehicle TraileredBy => NAPI.Vehicle.GetVehicleTraileredBy(this);
        /// <summary>
        /// Siren can only be read, unlike SpecialLight below, which also has a setter.
        /// </summary>
        public bool Siren => NAPI.Vehicle.GetVehicleSirenState(this);
        public string NumberPlate
        {
            get { return NAPI.Vehicle.GetVehicleNumberPlate(this); }
            set { NAPI.Vehicle.SetVehicleNumberPlate(this, value); }
        }
        public bool SpecialLight
        {
            get { return NAPI.Vehicle.GetVehicleSpecialLightStatus(this); }
            set { NAPI.Vehicle.SetVehicleSpecialLightStatus(this, value); }
        }
        public bool CustomTires
        {
            get { return NAPI.Vehicle.GetVehicleCustomTires(this); }
            set { NAPI.Vehicle.SetVehicleCustomTires(this, value); }
        }
        public bool BulletproofTyres
        {
            get { return NAPI.Vehicle.GetVehicleBulletproofTyres(this); }
            set { NAPI.Vehicle.SetVehicleBulletproofTyres(this, value); }
        }
        public int NumberPlateStyle
        {
            get { return NAPI.Vehicle.GetVehicleNumberPlateStyle(this); }
            set { NAPI.Vehicle.SetVehicleNumberPlateStyle(this, value); }
        }
        public int PearlescentColor
        {
            get { return NAPI.Vehicle.GetVehiclePearlescentColor(this); }
            set { NAPI.Vehicle.SetVehiclePearlescentColor(this, value); }
        }
        public int WheelColor
        {
            get { return NAPI.Vehicle.GetVehicleWheelColor(this); }
            set { NAPI.Vehicle.SetVehicleWheelColor(this, value); }
        }
        public int WheelType
        {
            get { return NAPI.Vehicle.GetVehicleWheelType(this); }
            set { NAPI.Vehicle.SetVehicleWheelType(this, value); }
        }
        public bool EngineStatus
        {
            get { return NAPI.Vehicle.GetVehicleEngineStatus(this); }
            set { NAPI.Vehicle.SetVehicleEngineStatus(this, value); }
        }
        public Color TyreSmokeColor
        {
            get { return NAPI.Vehicle.GetVehicleTyreSmokeColor(this); }
            // Unlike the custom and neon colours, this setter passes the Color value whole instead
            // of splitting it into components.
            set { NAPI.Vehicle.SetVehicleTyreSmokeColor(this, value); }
        }
        public VehiclePaint PrimaryPaint
        {
            get { return NAPI.Vehicle.GetVehiclePrimaryPaint(this); }
            // The VehiclePaint value is taken apart into its Type and Color before the call, and
            // the SecondaryPaint setter below does the same.
            set { NAPI.Vehicle.SetVehiclePrimaryPaint(this, value.Type, value.Color); }
        }
        public VehiclePaint SecondaryPaint
        {
            get { return NAPI.Vehicle.GetVehicleSecondaryPaint(this); }
            set { NAPI.Vehicle.SetVehicleSecondaryPaint(this, value.Type, value.Color); }
        }
        public int WindowTint
        {
            get { return NAPI.Vehicle.GetVehicleWindowTint(this); }
            set { NAPI.Vehicle.SetVehicleWindowTint(this, value); }
        }
        public float EnginePowerMultiplier
        {
            get { return NAPI.Vehicle.GetVehicleEnginePowerMultiplier(this); }
            set { NAPI.Vehicle.SetVehicleEnginePowerMultiplier(this, value); }
        }
        public float EngineTorqueMultiplier
        {
            get { return NAPI.Vehicle.GetVehicleEngineTorqueMultiplier(this); }
            set { NAPI.Vehicle.SetVehicleEngineTorqueMultiplier(this, value); }
        }
        public Color NeonColor
        {
            get { return NAPI.Vehicle.GetVehicleNeonColor(this); }
            set { NAPI.Vehicle.SetVehicleNeonColor(this, value.Red, value.Green, value.Blue); }
        }
        public int DashboardColor
        {
            get { return NAPI.Vehicle.GetVehicleDashboardColor(this); }
            set { NAPI.Vehicle.SetVehicleDashboardColor(this, value); }
        }
        public int TrimColor
        {
            get { return NAPI.Vehicle.GetVehicleTrimColor(this); }
            set { NAPI.Vehicle.SetVehicleTrimColor(this, value); }
        }
        public bool Neons
        {
            get { return NAPI.Vehicle.GetVehicleNeonState(this); }
            set { NAPI.Vehicle.SetVehicleNeonState(this, value); }
        }
        /// <summary>
        /// From here on, each model query converts Model to VehicleHash, so two vehicles of the
        /// same model give the same answer whatever their current state.
        /// </summary>
        public string DisplayName => NAPI.Vehicle.GetVehicleDisplayName((VehicleHash)Model);
        public List<Entity> Occupants => NAPI.Vehicle.GetVehicleOccupants(this);
        public int MaxOccupants => NAPI.Vehicle.GetVehicleMaxOccupants((VehicleHash)Model);
        public int MaxPassengers => NAPI.Vehicle.GetVehicleMaxPassengers((VehicleHash)Model);
        public float MaxSpeed => NAPI.Vehicle.GetVehicleMaxSpeed((VehicleHash)Model);
        public float MaxAcceleration => NAPI.Vehicle.GetVehicleMaxAcceleration((VehicleHash)Model);
        public float MaxTraction => NAPI.Vehicle.GetVehicleMaxTraction((VehicleHash)Model);
        public float MaxBraking => NAPI.Vehicle.GetVehicleMaxBraking((VehicleHash)Model);
        public bool Locked
        {
            get { return NAPI.Vehicle.GetVehicleLocked(this); }
            set { NAPI.Vehicle.SetVehicleLocked(this, value); }
        }
        public int Class => NAPI.Vehicle.GetVehicleClass((VehicleHash)Model);
        /// <summary>
        /// Reading ClassName reads Class first, so it costs two calls: one to get the class number
        /// from the model and one to turn that number into a name.
        /// </summary>
        public string ClassName => NAPI.Vehicle.GetVehicleClassName(Class);

        public void Repair() => NAPI.Vehicle.RepairVehicle(this);
        /// <summary>
        /// The heading defaults to 0 when only a position is given.
        /// </summary>
        public void Spawn(Vector3 position, float heading = 0) => NAPI.Vehicle.SpawnVehicle(this, position, heading);
        public void SetExtra(int extra, bool enabled) => NAPI.Vehicle.SetVehicleExtra(this, extra, enabled);
        public bool GetExtra(int extra) => NAPI.Vehicle.GetVehicleExtra(this, extra);
        public void SetMod(int slot, int mod) => NAPI.Vehicle.SetVehicleMod(this, slot, mod);
        public int GetMod(int slot) => NAPI.Vehicle.GetVehicleMod(this, slot);
        public void RemoveMod(int slot) => NAPI.Vehicle.RemoveVehicleMod(this, slot);
    }
    /// <summary>
    /// AttributeUsage leaves AllowMultiple at its default of false, so a method can carry at most
    /// one ServerEventAttribute, and the same holds for RemoteEventAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ServerEventAttribute : Attribute
    {
        public readonly Event EventId;

        public ServerEventAttribute(Event eventName)
        {
            EventId = eventName;
        }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public class RemoteEventAttribute : Attribute
    {
        public readonly string RemoteEventString;
        /// <summary>
        /// Stays null unless the two-argument constructor is used.
        /// </summary>
        public readonly Type CastToType;
        /// <summary>
        /// A 64-bit XXHash of the event name, computed once when the attribute is built.
        /// </summary>
        public readonly ulong NameHash;

        //Hashing to prevent malicious players calling random events
        public RemoteEventAttribute(string eventName, Type castTo)
        {
            // The name is encoded as UTF-8 and hashed with seed 0, so the same name always yields
            // the same value, and names differing only in letter case yield different values.
            this.NameHash = NeoSmart.Hashing.HashCore<NeoSmart.Hashing.XXHash.XXHash64Core, NeoSmart.Hashing.XXHash.XXHash64StreamingCore, ulong>.Hash(0, System.Text.Encoding.UTF8.GetBytes(eventName));
            RemoteEventString = eventName;
            CastToType = castTo;
        }

        /// <summary>
        /// Same hashing as above, but with no target type, so CastToType is null.
        /// </summary>
        public RemoteEventAttribute(string eventName)
        {
            this.NameHash = NeoSmart.Hashing.HashCore<NeoSmart.Hashing.XXHash.XXHash64Core, NeoSmart.Hashing.XXHash.XXHash64StreamingCore, ulong>.Hash(0, System.Text.Encoding.UTF8.GetBytes(eventName));
            RemoteEventString = eventName;
            CastToType = null;
        }

        /// <summary>
        /// With no arguments, the attribute carries no name and no type (both null) and a NameHash
        /// of zero.
        /// </summary>
        public RemoteEventAttribute()
        {
            this.NameHash = 0;
            RemoteEventString = null;
            CastToType = null;
        }
    }

    public struct RemoteEventInfo
    {
        /// <summary>
        /// Only the command name is stored; the struct keeps nothing else.
        /// </summary>
        public RemoteEventInfo(string cmd, System.Reflection.ParameterInfo[] param, RemoteEventAttribute from)
        {
            RemoteEvent = cmd;
        }

        public string RemoteEvent;
    }

    /// <summary>
    /// A converter signature: given the target type and the raw string argument, it returns the
    /// converted value as object.
    /// </summary>
    public delegate object ArgumentConversionDelegate(Type conversionTarget, string argument);
    /// <summary>
    /// Pairs two unsigned identifiers, Collection and Overlay, that together name one decoration.
    /// </summary>
    public struct Decoration
    {
        public uint Collection;

        public uint Overlay;
    }
    /// <summary>
    /// Values start at 1, so default(DisconnectionType), which is 0, matches none of the named
    /// reasons.
    /// </summary>
    public enum DisconnectionType
    {
        Left = 1,
        Timeout = 2,
        Kicked = 3,
    }

    /// <summary>
    /// Members are numbered implicitly from 0, so Player is the default value, and inserting or
    /// reordering members shifts every later number.
    /// </summary>
    public enum EntityType
    {
        Player,
        Vehicle,
        Object,
        Pickup,
        Blip,
        Checkpoint,
        Marker,
        Colshape,
        TextLabel,
        DummyEntity,
        Ped,
    }

    /// <summary>
    /// Members are numbered implicitly from 0 in declaration order, so ResourceStart is
    /// default(Event), and adding a member anywhere but just before Invalid renumbers the ones
    /// after it.
    /// </summary>
    public enum Event
    {
        ResourceStart,
        ResourceStop,
        ResourceStartEx,
        ResourceStopEx,
        MapChange,
        ChatMessage,
        Update,
        EntityCreated,
        EntityDeleted,
        EntityModelChange,
        PlayerConnected,
        IncomingConnection,
        PlayerDisconnected,
        PlayerSpawn,
        PlayerDeath,
        PlayerDamage,
        PlayerPickup,
        PlayerWeaponSwitch,
        PlayerDetonateStickies,
        PlayerEnterCheckpoint,
        PlayerExitCheckpoint,
        PlayerEnterColshape,
        PlayerExitColshape,
        PlayerEnterVehicleAttempt,
        PlayerExitVehicleAttempt,
        PlayerEnterVehicle,
        PlayerExitVehicle,
        VehicleDamage,
        VehicleDeath,
        VehicleHornToggle,
        VehicleSirenToggle,
        VehicleDoorBreak,
        VehicleWindowSmash,
        VehicleTyreBurst,
        VehicleTrailerChange,
        FirstChanceException,
        UnhandledException,
        /// <summary>
        /// Invalid is the last member, so its number equals the count of the members before it,
        /// which is 37 as written.
        /// </summary>
        Invalid,
    }
}
