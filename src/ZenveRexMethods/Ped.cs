/*
 * Creates server-side peds through Bootstrapper.Rage and returns the entity found by its network
 * id in RAGE.Entities.Peds. The PedHash overload and the short uint overload both lead into the
 * full overload. That full overload receives dynamic false, invincible false, frozen false and
 * controlLocked true from the short form.
 */
using ZenveRexAPI;
using VelsaRia;

namespace ZenveRexMethods
{
    public class Ped : Clean, IPed
    {
        private const string warn = "WARNING: Server-side Ped API has not yet been implemented. " + "Check out the Player-side API.";
        public ZenveRexAPI.Ped CreatePed(PedHash model, Vector3 pos, float heading, uint dimension = uint.MaxValue)
            => CreatePed((uint)model, pos, heading, dimension);

        public ZenveRexAPI.Ped CreatePed(uint model, Vector3 pos, float heading, uint dimension = uint.MaxValue)
            => CreatePed(model, pos, heading, false, false, false, true, dimension);

        public ZenveRexAPI.Ped CreatePed(uint model, Vector3 pos, float heading, bool dynamic = false, bool invincible = false, bool frozen = false, bool controlLocked = true, uint dimension = uint.MaxValue)
        {
            // As with objects, ped creation runs only on the NAPI.MainThreadId thread. Other
            // threads are reported to API.NotThreadSafeFunc and get null.
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc(nameof(CreatePed));
                return null;
            }

            // All the flags and the dimension go straight to the bootstrapper, which returns the
            // ushort network id used for the lookup below.
            ushort netid = Bootstrapper.Rage.CreatePed(model, pos.X, pos.Y, pos.Z, heading, dynamic, invincible, frozen, controlLocked, dimension);
            return RAGE.Entities.Peds.GetAt(netid);
        }

        public void PlayPedAnimation(ZenveRexAPI.Ped ped, bool looped, string dictionary, string name) => Program.Output(warn);
        public void PlayPedScenario(ZenveRexAPI.Ped ped, string scenario) => Program.Output(warn);
        public void ClearPedTasks(ZenveRexAPI.Ped ped) => Program.Output(warn);
    }
}
