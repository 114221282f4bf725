/*
 * Identifies an entity by its id in the host pool together with its entity type, and compares
 * handles by value. Equality, the operators and the hash all use both fields, so the same id with
 * two different types gives two distinct handles, and either one can be used as a dictionary key.
 */
using System;

namespace ZenveRexAPI
{
    /// <summary>
    /// An entity's id in its host pool together with its type; id 65535 names no entity.
    /// </summary>
    public struct NetHandle : IEquatable<NetHandle>
    {
        public NetHandle(ushort value, EntityType type)
        {
            Value = value;
            Type = type;
        }

        public ushort Value { get; }

        public EntityType Type { get; }

        /// <summary>
        /// Only the id decides this, so a handle of any type whose id is 65535 is null.
        /// </summary>
        public bool IsNull => Value == ushort.MaxValue;

        public bool Equals(NetHandle other) => Value == other.Value && Type == other.Type;

        public override bool Equals(object obj) => obj is NetHandle other && Equals(other);

        /// <summary>
        /// The type is shifted above the 16-bit id, so id 5 of type 1 hashes to 5 + 16777216 =
        /// 16777221. Each pair whose type value is below 256 gets a hash of its own.
        /// </summary>
        public override int GetHashCode() => Value + ((int) Type << 24);

        public static bool operator ==(NetHandle left, NetHandle right) => left.Equals(right);

        public static bool operator !=(NetHandle left, NetHandle right) => !left.Equals(right);
    }
}
