/*
 * Connects the IData calls to native Rage shared-data functions and to managed entity and world
 * stores. Each single-key shared-data method turns its string key into a 64-bit XXHash of the
 * key's UTF-8 bytes. It then passes that hash, the entity id and the entity type cast to byte to a
 * typed native setter or getter. Object and entity values, and the dictionary forms, are given to
 * EventPusher first, and the native call after them carries no value, so the push must stay
 * directly before it. Plain entity data goes through the entity's own null-guarded data methods,
 * and world data lives in GameServer.WorldProperties.
 */
using ZenveRexAPI;
using VelsaRia;
using ZenveRexMethods;
using NeoSmart.Hashing;
using XXHash = NeoSmart.Hashing.XXHash.XXHash64;
using RAGE;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bootstrapper;
using static Bootstrapper.EventInternalClass;

namespace ZenveRexMethods
{
    public class Data : Clean, IData
    {
        #region EntitySharedData

        /// <summary>
        /// Strings have their own typed native setter, so the value goes straight into the call
        /// with the key hash. GetEntitySharedData and HasEntitySharedData hash the same string the
        /// same way, which is how they reach this entry.
        /// </summary>
        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, string value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                // The hash is taken over UTF-8 bytes, so keys that differ only in case hash
                // differently. Every method in this file must hash keys this exact way, or lookups
                // for the same key will not match.
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataString(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, ZenveRexAPI.Entity value)
        {
            // The entity value goes through PushOneExplicit rather than PushOne. The native call
            // below takes no value argument, so this push must come before it.
            EventPusher.PushOneExplicit(value);

            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedData(entity.Id, (byte)entity.Type, keyHash);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, byte[] value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                // The byte array is pinned for the native call and its length is passed with it. A
                // null array gives a null pointer here, and value.Length then throws.
                fixed (byte* valuePtr = value)
                {
                    Rage.SetEntitySharedDataBinBuffer(entity.Id, (byte)entity.Type, keyHash, valuePtr, value.Length);
                }
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, NetHandle value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                // The stored value is the handle's id plus its type cast to byte.
                Rage.SetEntitySharedDataEntity(entity.Id, (byte)entity.Type, keyHash, value.Value, (byte)value.Type);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, Vector3 value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataVector(entity.Id, (byte)entity.Type, keyHash, value.X, value.Y, value.Z);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, int value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataInt32(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, uint value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataUInt32(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, long value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataInt64(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, ulong value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataUInt64(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, float value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataFloat(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, bool value)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedDataBoolean(entity.Id, (byte)entity.Type, keyHash, value);
            }
        }

        public unsafe void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, object value)
        {
            // ResetEntitySharedData also reaches this overload, with a null value. The native call
            // takes no value argument, so this push must come first.
            EventPusher.PushOne(value);

            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetEntitySharedData(entity.Id, (byte)entity.Type, keyHash);
            }
        }

        /// <summary>
        /// Follows the same push-then-set order as the object overload. The native call takes only
        /// the player id, with no entity type byte.
        /// </summary>
        public unsafe void SetPlayerOwnSharedData(ZenveRexAPI.Player entity, string key, object value)
        {
            EventPusher.PushOne(value);

            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                Rage.SetPlayerOwnSharedData(entity.Id, keyHash);
            }
        }

        public void SetEntitySharedData(ZenveRexAPI.Entity entity, Dictionary<string, object> value)
        {
            int length = value.Count;

            // Dictionary.Values and Keys enumerate in matching order, so the i-th pushed value
            // pairs with the i-th key. For example, {"a":1,"b":true} pushes [1,true] with keys
            // ["a","b"] and a count of 2. Here the keys go to the native call as raw strings, not
            // hashed as in the single-key methods.
            EventPusher.Push(value.Values.ToArray());
            var keys = value.Keys.ToArray();

            Rage._SetEntityMultipleSharedData(entity.Id, (byte) entity.Type, length, keys);
        }

        public void SetPlayerOwnSharedData(ZenveRexAPI.Player entity, Dictionary<string, object> value)
        {
            int length = value.Count;

            EventPusher.Push(value.Values.ToArray());
            var keys = value.Keys.ToArray();

            // Pairs values and keys the same way as the entity dictionary overload, but passes
            // only the player id.
            Rage._SetPlayerOwnMultipleSharedData(entity.Id, length, keys);
        }

        public unsafe object GetEntitySharedData(ZenveRexAPI.Entity entity, string key)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                // ToObjectFast turns the native result into a managed object. Because the return
                // type is object, callers must cast it to the type that was stored.
                return Rage.GetEntitySharedData(entity.Id, (byte)entity.Type, keyHash).ToObjectFast();
            }
        }

        public unsafe object GetPlayerOwnSharedData(ZenveRexAPI.Player entity, string key)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                return Rage.GetPlayerOwnSharedData(entity.Id, keyHash).ToObjectFast();
            }
        }

        public string[] GetAllEntitySharedData(ZenveRexAPI.Entity entity)
        {
            API.NotImplementedFunc("GetAllEntitySharedData");

            return null;
        }

        public void ResetEntitySharedData(ZenveRexAPI.Entity entity, string key)
        {
            // The cast to object selects the object overload. A bare null would be ambiguous among
            // the string, byte[], Entity and object overloads. Resetting is therefore a write of
            // null.
            SetEntitySharedData(entity, key, (object) null);
        }

        public void ResetPlayerOwnSharedData(ZenveRexAPI.Player entity, string key)
        {
            // No cast is needed here: with a Player and three arguments, only the object overload
            // of SetPlayerOwnSharedData applies.
            SetPlayerOwnSharedData(entity, key, null);
        }

        public unsafe bool HasEntitySharedData(ZenveRexAPI.Entity entity, string key)
        {
            fixed (char* keyPtr = key)
            {
                var length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                // A key is found only if it hashes the same as the key used when setting it.
                return Rage.HasEntitySharedData(entity.Id, (byte)entity.Type, keyHash);
            }
        }

        public unsafe bool HasPlayerOwnSharedData(ZenveRexAPI.Player entity, string key)
        {
            fixed (char* keyPtr = key)
            {
                int length = key.Length;
                var keyHash = XXHash.Hash(Encoding.UTF8.GetBytes(key));

                return Rage.HasPlayerOwnSharedData(entity.Id, keyHash);
            }
        }

        #endregion EntitySharedData

        #region WorldSharedData

        public void SetWorldSharedData(string key, object value)
        {
            API.NotImplementedFunc("SetWorldSharedData");
        }

        public object GetWorldSharedData(string key)
        {
            API.NotImplementedFunc("GetWorldSharedData");

            return null;
        }

        public string[] GetAllWorldSharedData()
        {
            API.NotImplementedFunc("GetAllWorldSharedData");

            return null;
        }

        public void ResetWorldSharedData(string key)
        {
            API.NotImplementedFunc("ResetWorldSharedData");
        }

        public bool HasWorldSharedData(string key)
        {
            API.NotImplementedFunc("HasWorldSharedData");

            return false;
        }

        #endregion WorldSharedData

        #region EntityData

        public void SetEntityData(ZenveRexAPI.Entity entity, string key, object value)
        {
            // This data is managed on the entity, not shared. With a null entity, Set and Reset do
            // nothing, Get returns null, Has returns false and GetAllEntityData returns null.
            entity?.SetData(key, value);
        }

        public object GetEntityData(ZenveRexAPI.Entity entity, string key)
        {
            return entity?.GetData<object>(key);
        }

        public void ResetEntityData(ZenveRexAPI.Entity entity, string key)
        {
            entity?.ResetData(key);
        }

        public bool HasEntityData(ZenveRexAPI.Entity entity, string key)
        {
            return entity != null && entity.HasData(key);
        }

        public string[] GetAllEntityData(ZenveRexAPI.Entity entity)
        {
            // ToArray builds a new array, so later changes to the entity's data do not show up in
            // it.
            return entity?.GetAllData().ToArray();
        }

        #endregion EntityData

        #region WorldData

        public void SetWorldData(string key, object value)
        {
            // Every WorldData method reads or writes this one GameServer.WorldProperties store.
            GameServer.WorldProperties.Set(key, value);
        }

        public object GetWorldData(string key)
        {
            return GameServer.WorldProperties.Get(key);
        }

        public string[] GetAllWorldData()
        {
            // Returns only the keys, as a new array built from the stored pairs.
            return GameServer.WorldProperties.Select(pair => pair.Key).ToArray();
        }

        public void ResetWorldData(string key)
        {
            GameServer.WorldProperties.Remove(key);
        }

        public bool HasWorldData(string key)
        {
            return GameServer.WorldProperties.ContainsKey(key);
        }

        #endregion WorldData
    }
}
