/*
 * Holds the pickup entry points of IPickup. Each one reports its own name through
 * API.NotImplementedFunc and then returns null, 0 or false as its return type requires, without
 * creating or reading any pickup.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public class Pickup : Clean, IPickup
    {
        public ZenveRexAPI.Pickup CreatePickup(PickupHash pickupHash, Vector3 pos, Vector3 rot, int amount,
            uint respawnTime, uint dimension = uint.MaxValue)
        {
            API.NotImplementedFunc(nameof(CreatePickup));
            return null;
        }

        public ZenveRexAPI.Pickup CreatePickup(int model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue)
        {
            API.NotImplementedFunc(nameof(CreatePickup));
            return null;
        }

        public ZenveRexAPI.Pickup CreatePickup(uint model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue)
        {
            API.NotImplementedFunc(nameof(CreatePickup));
            return null;
        }

        public void RespawnPickup(NetHandle pickup)
        {
            API.NotImplementedFunc(nameof(RespawnPickup));
        }

        public int GetPickupAmount(NetHandle pickup)
        {
            API.NotImplementedFunc(nameof(GetPickupAmount));
            return 0;
        }

        public uint GetPickupCustomModel(NetHandle pickup)
        {
            API.NotImplementedFunc(nameof(GetPickupCustomModel));
            return 0;
        }

        public bool GetPickupPickedUp(NetHandle pickup)
        {
            API.NotImplementedFunc(nameof(GetPickupPickedUp));
            return false;
        }
    }
}
