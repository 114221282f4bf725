/*
 * Declares vehicle operations: creation, explosion and repair, health, engine, locking, colours
 * and paints, mods, extras, neon, plates, sirens, trailers, occupants and per-model statistics.
 * Creation returns a Vehicle and ExplodeVehicle takes one, while the other members on an existing
 * vehicle take its NetHandle. Members taking a VehicleHash read figures for a model, not for a
 * spawned vehicle, and GetVehicleClassName takes an int class id. Custom and neon colours are set
 * as int channels but read back as a Color, while indexed colours go both ways as int.
 */
using System.Collections.Generic;
using ZenveRexAPI;

namespace ZenveRexAPI
{
    public interface IVehicle
    {
        /// <summary>
        /// The six CreateVehicle overloads vary the model type (int, uint or VehicleHash) and the
        /// rotation (a float or a Vector3), but not every combination exists: uint has only the
        /// float form. All share the same defaults: empty plate, alpha 255, unlocked, engine on,
        /// dimension 0.
        /// </summary>
        Vehicle CreateVehicle(int model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, 
            bool locked = false, bool engine = true, uint dimension = 0);

        Vehicle CreateVehicle(int model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, 
            bool locked = false, bool engine = true, uint dimension = 0);

        Vehicle CreateVehicle(uint model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, 
            bool locked = false, bool engine = true, uint dimension = 0);

        /// <summary>
        /// The only overload that takes its two colours as Color instead of int values.
        /// </summary>
        Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, Color color1, Color color2, string numberPlate = "", 
            byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0);

        Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, 
            bool locked = false, bool engine = true, uint dimension = 0);

        Vehicle CreateVehicle(VehicleHash model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, 
            bool locked = false, bool engine = true, uint dimension = 0);

        void ExplodeVehicle(Vehicle vehicle);

        float GetVehicleBodyHealth(NetHandle vehicle);

        bool GetVehicleBulletproofTyres(NetHandle vehicle);

        /// <summary>
        /// The int class id returned here is the input that GetVehicleClassName takes.
        /// </summary>
        int GetVehicleClass(VehicleHash model);

        string GetVehicleClassName(int classId);

        Color GetVehicleCustomPrimaryColor(NetHandle vehicle);

        Color GetVehicleCustomSecondaryColor(NetHandle vehicle);

        int GetVehicleDashboardColor(NetHandle vehicle);

        string GetVehicleDisplayName(VehicleHash model);

        /// <summary>
        /// Returns Entity rather than Player, as GetVehicleOccupants does with its list.
        /// </summary>
        Entity GetVehicleDriver(NetHandle vehicle);

        float GetVehicleEngineHealth(NetHandle vehicle);

        float GetVehicleEnginePowerMultiplier(NetHandle vehicle);

        bool GetVehicleEngineStatus(NetHandle vehicle);

        float GetVehicleEngineTorqueMultiplier(NetHandle vehicle);

        bool GetVehicleExtra(NetHandle vehicle, int slot);

        float GetVehicleHealth(NetHandle vehicle);

        int GetVehicleLivery(NetHandle vehicle);

        bool GetVehicleLocked(NetHandle vehicle);

        /// <summary>
        /// This and the next four getters take a model hash, not a NetHandle, so they describe a
        /// model rather than one spawned vehicle.
        /// </summary>
        float GetVehicleMaxAcceleration(VehicleHash model);

        float GetVehicleMaxBraking(VehicleHash model);

        int GetVehicleMaxPassengers(VehicleHash model);

        float GetVehicleMaxSpeed(VehicleHash model);

        float GetVehicleMaxTraction(VehicleHash model);

        int GetVehicleMod(NetHandle vehicle, int slot);

        Color GetVehicleNeonColor(NetHandle vehicle);

        bool GetVehicleNeonState(NetHandle vehicle);

        string GetVehicleNumberPlate(NetHandle vehicle);

        int GetVehicleNumberPlateStyle(NetHandle vehicle);

        List<Entity> GetVehicleOccupants(NetHandle vehicle);

        int GetVehiclePearlescentColor(NetHandle vehicle);

        int GetVehiclePrimaryColor(NetHandle vehicle);

        /// <summary>
        /// Read as a VehiclePaint, but SetVehiclePrimaryPaint takes the paint type and colour as
        /// two ints, as the secondary pair does too.
        /// </summary>
        VehiclePaint GetVehiclePrimaryPaint(NetHandle vehicle);

        int GetVehicleSecondaryColor(NetHandle vehicle);

        VehiclePaint GetVehicleSecondaryPaint(NetHandle vehicle);

        bool GetVehicleSirenState(NetHandle vehicle);

        bool GetVehicleSpecialLightStatus(NetHandle vehicle);

        /// <summary>
        /// GetVehicleTrailer and GetVehicleTraileredBy both return a Vehicle for a given NetHandle.
        /// </summary>
        Vehicle GetVehicleTrailer(NetHandle vehicle);

        Vehicle GetVehicleTraileredBy(NetHandle vehicle);

        int GetVehicleTrimColor(NetHandle vehicle);

        Color GetVehicleTyreSmokeColor(NetHandle vehicle);

        int GetVehicleWheelColor(NetHandle vehicle);

        int GetVehicleWheelType(NetHandle vehicle);

        int GetVehicleWindowTint(NetHandle vehicle);

        /// <summary>
        /// Takes only the mod type, while SetVehicleMod also takes the mod value and GetVehicleMod
        /// reads by slot.
        /// </summary>
        void RemoveVehicleMod(NetHandle vehicle, int modType);

        void RepairVehicle(NetHandle vehicle);

        /// <summary>
        /// Takes an existing vehicle's NetHandle rather than a model, unlike CreateVehicle; heading
        /// defaults to 0f.
        /// </summary>
        void SpawnVehicle(NetHandle vehicle, Vector3 position, float heading = 0f);

        void SetVehicleBodyHealth(NetHandle vehicle, float health);

        void SetVehicleBulletproofTyres(NetHandle vehicle, bool state);

        /// <summary>
        /// Set as three int channels with no alpha, yet read back through
        /// GetVehicleCustomPrimaryColor as a Color.
        /// </summary>
        void SetVehicleCustomPrimaryColor(NetHandle vehicle, int red, int green, int blue);

        void SetVehicleCustomSecondaryColor(NetHandle vehicle, int red, int green, int blue);

        void SetVehicleDashboardColor(NetHandle vehicle, int type);

        void SetVehicleEngineHealth(NetHandle vehicle, float health);

        void SetVehicleEnginePowerMultiplier(NetHandle vehicle, float mult);

        void SetVehicleEngineStatus(NetHandle vehicle, bool turnedOn);

        void SetVehicleEngineTorqueMultiplier(NetHandle vehicle, float mult);

        void SetVehicleExtra(NetHandle vehicle, int slot, bool enabled);

        void SetVehicleHealth(NetHandle vehicle, float health);

        void SetVehicleLivery(NetHandle vehicle, int livery);

        void SetVehicleLocked(NetHandle vehicle, bool locked);

        void SetVehicleMod(NetHandle vehicle, int modType, int mod);

        /// <summary>
        /// Pairs with GetVehicleCustomTires, both a single bool.
        /// </summary>
        void SetVehicleCustomTires(NetHandle vehicle, bool enable);

        bool GetVehicleCustomTires(NetHandle vehicle);

        void SetVehicleNeonColor(NetHandle vehicle, int r, int g, int b);

        void SetVehicleNeonState(NetHandle vehicle, bool turnedOn);

        void SetVehicleNumberPlate(NetHandle vehicle, string plate);

        void SetVehicleNumberPlateStyle(NetHandle vehicle, int style);

        void SetVehiclePearlescentColor(NetHandle vehicle, int color);

        void SetVehiclePrimaryColor(NetHandle vehicle, int color);

        void SetVehiclePrimaryPaint(NetHandle vehicle, int paintType, int color);

        void SetVehicleSecondaryColor(NetHandle vehicle, int color);

        void SetVehicleSecondaryPaint(NetHandle vehicle, int paintType, int color);

        void SetVehicleSirenState(NetHandle vehicle, bool state);

        void SetVehicleSpecialLightStatus(NetHandle vehicle, bool turnedOn);

        void SetVehicleTrimColor(NetHandle vehicle, int type);

        /// <summary>
        /// The only vehicle colour setter that takes a Color instead of ints.
        /// </summary>
        void SetVehicleTyreSmokeColor(NetHandle vehicle, Color color);

        void SetVehicleWheelColor(NetHandle vehicle, int color);

        void SetVehicleWheelType(NetHandle vehicle, int type);

        void SetVehicleWindowTint(NetHandle vehicle, int type);
    }
}
