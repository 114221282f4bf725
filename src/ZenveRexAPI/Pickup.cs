/*
 * Pickup entity exposing respawn and read-only amount, custom model and picked-up state, each
 * forwarded to NAPI.Pickup on every call.
 */
namespace ZenveRexAPI
{
    public class Pickup : Entity
    {
        internal Pickup(NetHandle handle) : base(handle) { }
        public void Respawn()
        {
            NAPI.Pickup.RespawnPickup(this);
        }

        public int Amount => NAPI.Pickup.GetPickupAmount(this);
        public uint CustomModel => NAPI.Pickup.GetPickupCustomModel(this);
        public bool PickedUp => NAPI.Pickup.GetPickupPickedUp(this);

    }
}
