/*
 * Ped entity whose controlling player is read and set through Bootstrapper.Rage by entity Id.
 */
namespace ZenveRexAPI
{
    public class Ped : Entity
    {
        internal Ped(NetHandle handle) : base(handle) { }

        /// <summary>
        /// Assigning null sends ushort.MaxValue as the controller id.
        /// </summary>
        public Player Controller { get => RAGE.Entities.Players.GetAt(Bootstrapper.Rage.GetPedController(this.Id)); set => Bootstrapper.Rage.SetPedController(this.Id, value == null ? ushort.MaxValue : value.Id); }
    }
}
