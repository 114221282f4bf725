/*
 * Contract for pickups: created from a raw model, or from a PickupHash with an amount, then
 * queried or respawned through their NetHandle.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IPickup
    {
        /// <summary>
        /// Raw-model forms take a vehicle flag, while the PickupHash form takes an amount instead.
        /// </summary>
        ZenveRexAPI.Pickup CreatePickup(int model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue);

        ZenveRexAPI.Pickup CreatePickup(PickupHash pickupHash, Vector3 pos, Vector3 rot, int amount, uint respawnTime, uint dimension = uint.MaxValue);

        ZenveRexAPI.Pickup CreatePickup(uint model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue);

        int GetPickupAmount(NetHandle pickup);

        /// <summary>
        /// Returned as uint, although one creation overload accepts the model as an int.
        /// </summary>
        uint GetPickupCustomModel(NetHandle pickup);

        bool GetPickupPickedUp(NetHandle pickup);

        void RespawnPickup(NetHandle pickup);
    }
}
