/*
 * Declares helpers for console output with optional format arguments, JSON conversion both ways,
 * string hashing, weapon component lookup and name-to-model conversion for peds, pickups, vehicles
 * and weapons.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IUtil
    {
        void ConsoleOutput(string text);

        void ConsoleOutput(string text, params object[] args);

        /// <summary>
        /// Returns object, so the caller must cast the result.
        /// </summary>
        object FromJson(string json);

        WeaponComponent[] GetAllWeaponComponents(WeaponHash weapon);

        uint GetHashKey(string input);

        string GetHashSha256(string input);

        PedHash PedNameToModel(string modelName);

        PickupHash PickupNameToModel(string modelName);

        string ToJson(object data);

        VehicleHash VehicleNameToModel(string modelName);

        WeaponHash WeaponNameToModel(string modelName);
    }
}
