/*
 * Contract for two key-value stores, plain data and shared data, each kept per entity and
 * world-wide. All four variants offer the same list, get, has, reset and set operations. Values
 * are typed as object, so callers cast what they read back to the type they stored.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IData
    {
        /// <summary>
        /// Lists as a string array; the shared and world variants below return the same shape.
        /// </summary>
        string[] GetAllEntityData(ZenveRexAPI.Entity entity);

        string[] GetAllEntitySharedData(ZenveRexAPI.Entity entity);

        string[] GetAllWorldData();

        string[] GetAllWorldSharedData();

        /// <summary>
        /// Returns object, so a caller casts it to the stored type.
        /// </summary>
        object GetEntityData(ZenveRexAPI.Entity entity, string key);

        object GetEntitySharedData(ZenveRexAPI.Entity entity, string key);

        object GetWorldData(string key);

        object GetWorldSharedData(string key);

        bool HasEntityData(ZenveRexAPI.Entity entity, string key);

        bool HasEntitySharedData(ZenveRexAPI.Entity entity, string key);

        bool HasWorldData(string key);

        bool HasWorldSharedData(string key);

        /// <summary>
        /// Reset takes just a key, with no value.
        /// </summary>
        void ResetEntityData(ZenveRexAPI.Entity entity, string key);

        void ResetEntitySharedData(ZenveRexAPI.Entity entity, string key);

        void ResetWorldData(string key);

        void ResetWorldSharedData(string key);

        void SetEntityData(ZenveRexAPI.Entity entity, string key, object value);

        void SetEntitySharedData(ZenveRexAPI.Entity entity, string key, object value);

        void SetWorldData(string key, object value);

        void SetWorldSharedData(string key, object value);
    }
}
