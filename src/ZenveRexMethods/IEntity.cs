/*
 * Contract for operations common to every entity, addressed by NetHandle. It covers existence
 * overall or for one player, dimension, model, position, rotation, velocity, transparency and
 * type. It also converts a handle into a typed entity object.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IEntity
    {
        void DeleteEntity(NetHandle netHandle);

        bool DoesEntityExist(NetHandle entity);

        bool DoesEntityExistForPlayer(ZenveRexAPI.Player player, NetHandle entity);

        uint GetEntityDimension(NetHandle entity);

        /// <summary>
        /// The caller chooses the result type through T; the handle itself carries only an id and
        /// an EntityType.
        /// </summary>
        T GetEntityFromHandle<T>(NetHandle handle);

        /// <summary>
        /// The model is read back as a uint, which matches the uint-based hash enums such as
        /// VehicleHash and PedHash.
        /// </summary>
        uint GetEntityModel(NetHandle ent);

        Vector3 GetEntityPosition(NetHandle entity);

        Vector3 GetEntityRotation(NetHandle entity);

        /// <summary>
        /// Read as a byte but set from an int by SetEntityTransparency.
        /// </summary>
        byte GetEntityTransparency(NetHandle entity);

        EntityType GetEntityType(NetHandle handle);

        Vector3 GetEntityVelocity(NetHandle entity);

        void SetEntityDimension(NetHandle entity, uint dimension);

        /// <summary>
        /// This int overload and the uint one let both signed and unsigned hash values be passed
        /// without a cast.
        /// </summary>
        void SetEntityModel(NetHandle handle, int modelHash);

        void SetEntityModel(NetHandle handle, uint modelHash);

        void SetEntityPosition(NetHandle netHandle, Vector3 newPosition);

        void SetEntityRotation(NetHandle netHandle, Vector3 newRotation);

        void SetEntityTransparency(NetHandle entity, int newAlpha);

        void SetEntityVelocity(NetHandle netHandle, Vector3 newVelocity);
    }
}
