/*
 * Abstract base for handle-backed entities. Identity, hashing, a per-instance string-keyed data
 * dictionary and a fixed 16-slot external data array are held in the object itself. Position,
 * rotation, transparency, dimension, model, deletion, particles and shared data are all forwarded
 * to NAPI calls that take this entity, so they reflect the current state of the handle. Equals
 * compares handle values, while == and != compare references, so two wrapper objects for the same
 * handle are Equals but not ==.
 */
using System.Collections.Generic;

namespace ZenveRexAPI
{
    public abstract class Entity
    {
        private readonly object[] externalData;
        internal Dictionary<string, object> Data;

        internal Entity(NetHandle handle)
        {
            Handle = handle;
            // The type is shifted above the 16-bit value. For example, Value 5 with a Type whose
            // numeric value is 2 gives 5 + 33554432 = 33554437.
            HashCode = Value + ((int) Type << 24);
            IsInstanceAlive = true;
            // The 16 slots match the bounds checks in GetExternalData and SetExternalData.
            externalData = new object[16];
            Data = new Dictionary<string, object>();
        }

        /// <summary>
        /// A slot of 16 or more returns default, a negative slot throws IndexOutOfRangeException,
        /// and the cast throws if the stored object is not a T.
        /// </summary>
        public T GetExternalData<T>(int slot) => slot < 16 ? (T) externalData[slot] : default;

        /// <summary>
        /// Writes to a slot of 16 or more are silently ignored.
        /// </summary>
        public void SetExternalData<T>(int slot, T data)
        {
            if (slot < 16)
                externalData[slot] = data;
        }

        public NetHandle Handle { get; protected set; }
        /// <summary>
        /// Constructs a new NetHandle from the same value and type instead of returning Handle
        /// itself.
        /// </summary>
        public NetHandle HandleCopy => new NetHandle(Handle.Value, Handle.Type);
        public int HashCode { get; private set; }
        public int Value => Handle.Value;
        public ushort Id => Handle.Value;

        /// <summary>
        /// Lets an Entity be passed wherever a NetHandle is expected. A null entity throws
        /// NullReferenceException here.
        /// </summary>
        public static implicit operator NetHandle(Entity c) => c.Handle;

        public override int GetHashCode() => HashCode;

        /// <summary>
        /// Only Value is compared, so entities of different Type with the same handle value are
        /// Equals.
        /// </summary>
        public override bool Equals(object obj) => (obj as Entity)?.Value == Value;

        public static bool operator ==(Entity left, Entity right) => ReferenceEquals(left, right);

        public static bool operator !=(Entity left, Entity right) => !ReferenceEquals(left, right);

        #region Data

        /// <summary>
        /// A missing key yields default(T), and a stored value of another type throws
        /// InvalidCastException.
        /// </summary>
        public T GetData<T>(string key) => Data.TryGetValue(key, out var v) ? (T) v : default;
        /// <summary>
        /// This is the live key collection, so changing Data while enumerating it throws.
        /// </summary>
        public Dictionary<string, object>.KeyCollection GetAllData() => Data.Keys;

        /// <summary>
        /// The indexer overwrites any existing value for the key.
        /// </summary>
        public void SetData<T>(string key, T value) => Data[key] = value;

        /// <summary>
        /// Returns false when the key was absent.
        /// </summary>
        public bool ResetData(string key) => Data.Remove(key);

        public void ResetData() => Data.Clear();

        public bool HasData(string key) => Data.ContainsKey(key);

        #endregion Data

        public virtual Vector3 Position
        {
            get => NAPI.Entity.GetEntityPosition(this);
            set => NAPI.Entity.SetEntityPosition(this, value);
        }

        public virtual Vector3 Rotation
        {
            get => NAPI.Entity.GetEntityRotation(this);
            set => NAPI.Entity.SetEntityRotation(this, value);
        }

        /// <summary>
        /// Heading is the Z component of one rotation query.
        /// </summary>
        public virtual float Heading => NAPI.Entity.GetEntityRotation(this).Z;

        public bool IsNull => Handle.IsNull;

        public bool Exists => NAPI.Entity.DoesEntityExist(this);

        /// <summary>
        /// Set true by the constructor. The internal setter leaves marking the instance dead to
        /// library code.
        /// </summary>
        public bool IsInstanceAlive { get; internal set; }

        public EntityType Type => Handle.Type;

        public virtual int Transparency
        {
            get => NAPI.Entity.GetEntityTransparency(this);
            set => NAPI.Entity.SetEntityTransparency(this, value);
        }

        public uint Dimension
        {
            get => NAPI.Entity.GetEntityDimension(this);
            set => NAPI.Entity.SetEntityDimension(this, value);
        }

        public uint Model => NAPI.Entity.GetEntityModel(this);


        public void Delete() => NAPI.Entity.DeleteEntity(this);

        /// <summary>
        /// The particle is created in the entity's dimension as read at call time. A bone of -1 is
        /// the default.
        /// </summary>
        public void CreateParticleEffect(string ptfxLib, string ptfxName, Vector3 offset, Vector3 rotation, float scale,
            int bone = -1)
            => NAPI.Particle.CreateParticleEffectOnEntity(ptfxLib, ptfxName, this, offset, rotation, scale, bone,
                Dimension);

        #region SharedData

        /// <summary>
        /// These overloads let each value type reach the matching NAPI.Data overload at compile
        /// time instead of all going through object.
        /// </summary>
        public void SetSharedData(string key, object value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, byte[] value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, string value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, Vector3 value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, Entity value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, NetHandle value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, int value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, uint value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, long value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, ulong value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, float value) => NAPI.Data.SetEntitySharedData(this, key, value);
        public void SetSharedData(string key, bool value) => NAPI.Data.SetEntitySharedData(this, key, value);

        public void SetSharedData(Dictionary<string, object> value) => NAPI.Data.SetEntitySharedData(this, value);
        /// <summary>
        /// The result is cast directly, so a stored value of another type throws, and so does a
        /// null value when T is a value type.
        /// </summary>
        public T GetSharedData<T>(string key) => (T) NAPI.Data.GetEntitySharedData(this, key);

        public void ResetSharedData(string key) => NAPI.Data.ResetEntitySharedData(this, key);
        public bool HasSharedData(string key) => NAPI.Data.HasEntitySharedData(this, key);

        #endregion SharedData
    }
}
