/*
 * Contract for creating peds from a PedHash or a raw uint model.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IPed
    {
        ZenveRexAPI.Ped CreatePed(PedHash model, Vector3 pos, float heading, uint dimension = uint.MaxValue);

        ZenveRexAPI.Ped CreatePed(uint model, Vector3 pos, float heading, uint dimension = uint.MaxValue);

        /// <summary>
        /// A call with only model, pos and heading matches both uint overloads. C# picks the
        /// shorter one above, because it fills no default parameters.
        /// </summary>
        ZenveRexAPI.Ped CreatePed(uint model, Vector3 pos, float heading, bool dynamic = false, bool invincible = false, bool frozen = false, bool controlLocked = true, uint dimension = uint.MaxValue);
    }
}
