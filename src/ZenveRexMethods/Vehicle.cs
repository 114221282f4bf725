/*
 * Server-side vehicle methods: each takes a vehicle handle or model and forwards to a matching
 * Rage native, converting between the API's types and the packed integers those natives use. The
 * CreateVehicle overloads convert model, colors and rotation and all fall through to the uint
 * overload, which creates the vehicle and resolves the returned handle in the Vehicles pool.
 * Livery, plate style, wheel, pearlescent, tint, dashboard and trim settings go through numbered
 * mod slots, so each getter must read the slot its setter writes. Model-level getters read static
 * per-model data.
 */
using ZenveRexAPI;
using Bootstrapper;
using System.Collections.Generic;
using VelsaRia;
using System.Runtime.InteropServices;

namespace ZenveRexMethods
{
    public class Vehicle : Clean, IVehicle
    {
        /// <summary>
        /// Base overload that every other CreateVehicle reaches; the native returns a ushort
        /// handle, and looking it up in RAGE.Entities.Vehicles gives callers the API entity rather
        /// than a raw id.
        /// </summary>
        public ZenveRexAPI.Vehicle CreateVehicle(uint model, Vector3 pos, float rot, int color1, int color2,
            string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            // Arguments are passed by position, and the literal 0 sits between alpha and color1,
            // so any parameter change here must keep that position intact.
            ushort handle = Rage.CreateVehicle(model, pos.X, pos.Y, pos.Z, rot, numberPlate, alpha, 0, color1,
                color2, locked, engine, dimension);
            return RAGE.Entities.Vehicles.GetAt(handle);
        }

        public ZenveRexAPI.Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, Color color1, Color color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            // Colors are packed by Color.ToInt32 with red in the low byte and alpha in the top
            // byte; new Color(255, 0, 0) gives 255 + (255 << 24), which wraps to -16776961 as an
            // int.
            return CreateVehicle((uint) model, pos, rot, color1.ToInt32(), color2.ToInt32(), numberPlate, alpha, locked,
                engine, dimension);
        }

        public ZenveRexAPI.Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return CreateVehicle((uint)model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public ZenveRexAPI.Vehicle CreateVehicle(int model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return CreateVehicle((uint)model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public ZenveRexAPI.Vehicle CreateVehicle(int model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            // Only the Z component of the rotation is used, as the heading; X and Y are dropped.
            return CreateVehicle((uint)model, pos, rot.Z, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public ZenveRexAPI.Vehicle CreateVehicle(VehicleHash model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            // Same reduction of the rotation vector to its Z heading as the int-model overload.
            return CreateVehicle((uint)model, pos, rot.Z, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public void RepairVehicle(NetHandle vehicle)
        {
            Rage.RepairVehicle(vehicle.Value);
        }

        public void SpawnVehicle(NetHandle vehicle, Vector3 position, float heading = 0)
        {
            Rage.SpawnVehicle(vehicle.Value, position.X, position.Y, position.Z, heading);
        }

        public void SetVehicleHealth(NetHandle vehicle, float health)
        {
            // Body and engine health are both set to the same value, so a later GetVehicleHealth
            // returns it even though that getter reads only the engine.
            SetVehicleBodyHealth(vehicle, health);
            SetVehicleEngineHealth(vehicle, health);
        }

        public float GetVehicleHealth(NetHandle vehicle)
        {
            // Reports engine health only; a change made through SetVehicleBodyHealth alone does
            // not show up here.
            return GetVehicleEngineHealth(vehicle);
        }

        public void SetVehicleBodyHealth(NetHandle vehicle, float health)
        {
            Rage.SetVehicleBodyHealth(vehicle.Value, health);
        }

        public float GetVehicleBodyHealth(NetHandle vehicle)
        {
            return Rage.GetVehicleBodyHealth(vehicle.Value);
        }

        public void SetVehicleEngineHealth(NetHandle vehicle, float health)
        {
            Rage.SetVehicleEngineHealth(vehicle.Value, health);
        }

        public float GetVehicleEngineHealth(NetHandle vehicle)
        {
            return Rage.GetVehicleEngineHealth(vehicle.Value);
        }

        public void SetVehiclePrimaryColor(NetHandle vehicle, int color)
        {
            // The boolean selects primary (true) or secondary (false); the secondary methods pass
            // false to the same natives.
            Rage.SetVehicleColor(vehicle.Value, true, color);
        }

        public void SetVehicleCustomPrimaryColor(NetHandle vehicle, int red, int green, int blue)
        {
            // The RGB triple is packed with alpha forced to 255, the same byte layout
            // GetVehicleCustomPrimaryColor unpacks.
            Rage.SetVehicleCustomColor(vehicle.Value, true, new Color(red, green, blue).ToInt32());
        }

        public void SetVehicleSecondaryColor(NetHandle vehicle, int color)
        {
            Rage.SetVehicleColor(vehicle.Value, false, color);
        }

        public void SetVehicleCustomSecondaryColor(NetHandle vehicle, int red, int green, int blue)
        {
            Rage.SetVehicleCustomColor(vehicle.Value, false, new Color(red, green, blue).ToInt32());
        }

        public int GetVehiclePrimaryColor(NetHandle vehicle)
        {
            return Rage.GetVehicleColor(vehicle.Value, true);
        }

        public Color GetVehicleCustomPrimaryColor(NetHandle vehicle)
        {
            int color = Rage.GetVehicleCustomColor(vehicle.Value, true);
            // The packed int is split byte by byte, red from bits 0-7 up to alpha from bits 24-31,
            // and alpha is then overwritten with 255 whatever the native returned.
            return new Color(color) { Alpha = 255 };
        }

        public int GetVehicleSecondaryColor(NetHandle vehicle)
        {
            return Rage.GetVehicleColor(vehicle.Value, false);
        }

        public Color GetVehicleCustomSecondaryColor(NetHandle vehicle)
        {
            int color = Rage.GetVehicleCustomColor(vehicle.Value, false);
            // Same unpacking as the primary getter, with alpha again fixed at 255.
            return new Color(color) { Alpha = 255 };
        }

        public void ExplodeVehicle(ZenveRexAPI.Vehicle vehicle)
        {
            Rage.ExplodeVehicle(vehicle.Handle.Value);
        }

        public void SetVehicleLivery(NetHandle vehicle, int livery)
        {
            // Livery is stored through mod slot 50; GetVehicleLivery reads the same slot, so the
            // two must stay in step.
            Rage.SetVehicleMod(vehicle.Value, 50, livery);
        }

        public List<ZenveRexAPI.Entity> GetVehicleOccupants(NetHandle vehicle)
        {
            // The seat count comes from static model data, so a model that is missing or has no
            // occupant count falls back to four seats in the overload below.
            var vehicleMaxOccupants = GetVehicleMaxOccupants((VehicleHash)NAPI.Entity.GetEntityModel(vehicle));

            return GetVehicleOccupants(vehicle, vehicleMaxOccupants);
        }

        /// <summary>
        /// Walks seats 0 to maxOccupants - 1 and keeps only occupied ones, so the list length is
        /// the number of occupants, not seats, and a list index does not equal a seat number.
        /// </summary>
        public List<ZenveRexAPI.Entity> GetVehicleOccupants(NetHandle vehicle, int maxOccupants)
        {
            var entityOccupants = new List<ZenveRexAPI.Entity>();

            // A zero or negative count would make the loop do nothing, so four seats are probed
            // instead.
            if (maxOccupants <= 0)
            {
                maxOccupants = 4;
            }

            for (var i = 0; i < maxOccupants; i++)
            {
                var occ = Rage.GetVehiclePassengerAtSeat(vehicle.Value, i);

                // uint.MaxValue marks an empty seat and is skipped.
                if (occ == uint.MaxValue) continue;

                // Ids below 100000 are player ids; larger values are ped ids offset by 100000, so
                // 100007 resolves to ped 7 in the Peds pool.
                if (occ < 100000u) 
                    entityOccupants.Add(RAGE.Entities.Players.GetAt((ushort) occ));
                else
                    entityOccupants.Add(RAGE.Entities.Peds.GetAt((ushort) (occ - 100000u)));
            }

            return entityOccupants;
        }

        public ZenveRexAPI.Entity GetVehicleDriver(NetHandle vehicle)
        {
            // Seat 0 is read as the driver, with the same empty marker and player/ped split as
            // GetVehicleOccupants.
            var drv = Rage.GetVehiclePassengerAtSeat(vehicle.Value, 0);

            // An empty driver seat yields null, so callers must check the result before use.
            if (drv == uint.MaxValue) return null;

            if (drv < 100000u) return RAGE.Entities.Players.GetAt((ushort)drv);

            return RAGE.Entities.Peds.GetAt((ushort)(drv - 100000u));
        }

        public int GetVehicleLivery(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 50);
        }

        public void SetVehicleLocked(NetHandle vehicle, bool locked)
        {
            Rage.SetVehicleLocked(vehicle.Value, locked);
        }

        public bool GetVehicleLocked(NetHandle vehicle)
        {
            return Rage.GetVehicleLocked(vehicle.Value);
        }

        public ZenveRexAPI.Vehicle GetVehicleTrailer(NetHandle vehicle)
        {
            var trailerHandle = Rage.GetVehicleTrailer(vehicle.Value);

            // If it's unset (65535)
            if (trailerHandle == ushort.MaxValue) return null;

            return RAGE.Entities.Vehicles.GetAt(trailerHandle);
        }

        public ZenveRexAPI.Vehicle GetVehicleTraileredBy(NetHandle vehicle)
        {
            var trailedByHandle = Rage.GetVehicleTraileredBy(vehicle.Value);

            // If it's unset (65535)
            if (trailedByHandle == ushort.MaxValue) return null;

            return RAGE.Entities.Vehicles.GetAt(trailedByHandle);
        }

        public void SetVehicleSirenState(NetHandle vehicle, bool state)
        {
            Rage.SetVehicleSirenState(vehicle.Value, state);
        }

        public bool GetVehicleSirenState(NetHandle vehicle)
        {
            return Rage.GetVehicleSirenState(vehicle.Value);
        }

        public void SetVehicleExtra(NetHandle vehicle, int slot, bool enabled)
        {
            Rage.SetVehicleExtra(vehicle.Value, slot, enabled);
        }

        public bool GetVehicleExtra(NetHandle vehicle, int slot)
        {
            return Rage.GetVehicleExtra(vehicle.Value, slot);
        }

        public void SetVehicleNumberPlate(NetHandle vehicle, string plate)
        {
            Rage.SetVehicleNumberPlate(vehicle.Value, plate);
        }

        public string GetVehicleNumberPlate(NetHandle vehicle)
        {
            var sPtr = Rage.GetVehicleNumberPlate(vehicle.Value);

            // The native hands back a pointer to UTF-8 text, which is copied into a managed string
            // here.
            return Marshal.PtrToStringUTF8(sPtr);
        }

        public void SetVehicleEngineStatus(NetHandle vehicle, bool state)
        {
            Rage.SetVehicleEngineStatus(vehicle.Value, state);
        }

        public bool GetVehicleEngineStatus(NetHandle vehicle)
        {
            return Rage.GetVehicleEngineStatus(vehicle.Value);
        }

        public void SetVehicleSpecialLightStatus(NetHandle vehicle, bool state)
        {
            Rage.SetVehicleSpecialLightStatus(vehicle.Value, state);
        }

        public bool GetVehicleSpecialLightStatus(NetHandle vehicle)
        {
            return Rage.GetVehicleSpecialLightStatus(vehicle.Value);
        }

        public void SetVehicleMod(NetHandle vehicle, int modType, int mod)
        {
            Rage.SetVehicleMod(vehicle.Value, modType, mod);
        }

        public int GetVehicleMod(NetHandle vehicle, int slot)
        {
            return Rage.GetVehicleMod(vehicle.Value, slot);
        }

        public void RemoveVehicleMod(NetHandle vehicle, int modType)
        {
            // Mod index -1 clears the slot, so a getter afterwards returns -1.
            SetVehicleMod(vehicle, modType, -1);
        }

        public void SetVehicleBulletproofTyres(NetHandle vehicle, bool state)
        {
            API.NotImplementedFunc(nameof(SetVehicleBulletproofTyres));
        }

        public bool GetVehicleBulletproofTyres(NetHandle vehicle)
        {
            API.NotImplementedFunc(nameof(GetVehicleBulletproofTyres));
            return false;
        }

        public void SetVehicleNumberPlateStyle(NetHandle vehicle, int style)
        {
            // Plate style, pearlescent, wheel color, wheel type, window tint, dashboard and trim
            // use fixed mod slots 53, 54, 51, 52, 55, 56 and 57; every getter below reads the slot
            // its setter writes.
            Rage.SetVehicleMod(vehicle.Value, 53, style);
        }

        public int GetVehicleNumberPlateStyle(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 53);
        }

        public void SetVehiclePearlescentColor(NetHandle vehicle, int color)
        {
            Rage.SetVehicleMod(vehicle.Value, 54, color);
        }

        public int GetVehiclePearlescentColor(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 54);
        }

        public void SetVehicleWheelColor(NetHandle vehicle, int color)
        {
            Rage.SetVehicleMod(vehicle.Value, 51, color);
        }

        public int GetVehicleWheelColor(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 51);
        }

        public void SetVehicleWheelType(NetHandle vehicle, int type)
        {
            Rage.SetVehicleMod(vehicle.Value, 52, type);
        }

        public int GetVehicleWheelType(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 52);
        }

        public void SetVehiclePrimaryPaint(NetHandle vehicle, int paintType, int color)
        {
            // Color goes in bits 24-31 and paint type in bits 16-23, with the low 16 bits zero;
            // paintType 3 and color 12 give (12 << 24) + (3 << 16) = 201523200.
            Rage.SetVehiclePaint(vehicle.Value, true, (color << 24) + (paintType << 16));
        }

        public VehiclePaint GetVehiclePrimaryPaint(NetHandle vehicle)
        {
            // The raw packed value from the native is passed unchanged to the VehiclePaint
            // constructor.
            return new VehiclePaint(Rage.GetVehiclePaint(vehicle.Value, true));
        }

        public void SetVehicleSecondaryPaint(NetHandle vehicle, int paintType, int color)
        {
            // Same packing as the primary paint, sent with the secondary flag.
            Rage.SetVehiclePaint(vehicle.Value, false, (color << 24) + (paintType << 16));
        }

        public VehiclePaint GetVehicleSecondaryPaint(NetHandle vehicle)
        {
            return new VehiclePaint(Rage.GetVehiclePaint(vehicle.Value, false));
        }

        public void SetVehicleTyreSmokeColor(NetHandle vehicle, Color color)
        {
            API.NotImplementedFunc(nameof(SetVehicleTyreSmokeColor));
        }

        public Color GetVehicleTyreSmokeColor(NetHandle vehicle)
        {
            API.NotImplementedFunc(nameof(GetVehicleTyreSmokeColor));
            return new Color();
        }

        public void SetVehicleWindowTint(NetHandle vehicle, int type)
        {
            Rage.SetVehicleMod(vehicle.Value, 55, type);
        }

        public void SetVehicleCustomTires(NetHandle vehicle, bool enable)
        {
            Rage.SetVehicleCustomTires(vehicle.Value, enable);
        }
        public bool GetVehicleCustomTires(NetHandle vehicle)
        {
            return Rage.GetVehicleCustomTires(vehicle.Value);
        }

        public int GetVehicleWindowTint(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 55);
        }

        public void SetVehicleEnginePowerMultiplier(NetHandle vehicle, float mult)
        {
            API.NotImplementedFunc(nameof(SetVehicleEnginePowerMultiplier));
        }

        public float GetVehicleEnginePowerMultiplier(NetHandle vehicle)
        {
            API.NotImplementedFunc(nameof(GetVehicleEnginePowerMultiplier));
            return 0;
        }

        public void SetVehicleEngineTorqueMultiplier(NetHandle vehicle, float mult)
        {
            API.NotImplementedFunc(nameof(SetVehicleEngineTorqueMultiplier));
        }

        public float GetVehicleEngineTorqueMultiplier(NetHandle vehicle)
        {
            API.NotImplementedFunc(nameof(GetVehicleEngineTorqueMultiplier));
            return 0;
        }

        public void SetVehicleNeonState(NetHandle vehicle, bool turnedOn)
        {
            Rage.SetVehicleNeonState(vehicle.Value, turnedOn);
        }

        public bool GetVehicleNeonState(NetHandle vehicle)
        {
            return Rage.GetVehicleNeonState(vehicle.Value);
        }

        public void SetVehicleNeonColor(NetHandle vehicle, int r, int g, int b)
        {
            // Neon color is packed with red in the low byte, green next and blue in bits 16-23,
            // with no alpha; r 255, g 128, b 0 gives 0 + 32768 + 255 = 33023.
            Rage.SetVehicleNeonColor(vehicle.Value, (b << 16) + (g << 8) + r);
        }

        public Color GetVehicleNeonColor(NetHandle vehicle)
        {
            // Unpacked with Color(int), so alpha comes from bits 24-31 of the returned value
            // instead of being set to 255 as the custom color getters do.
            return new Color(Rage.GetVehicleNeonColor(vehicle.Value));
        }

        public void SetVehicleDashboardColor(NetHandle vehicle, int type)
        {
            Rage.SetVehicleMod(vehicle.Value, 56, type);
        }

        public int GetVehicleDashboardColor(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 56);
        }

        public void SetVehicleTrimColor(NetHandle vehicle, int type)
        {
            Rage.SetVehicleMod(vehicle.Value, 57, type);
        }

        public int GetVehicleTrimColor(NetHandle vehicle)
        {
            return Rage.GetVehicleMod(vehicle.Value, 57);
        }

        public string GetVehicleDisplayName(VehicleHash model)
        {
            // The model getters from here on read static data for the model through
            // ConstantVehicleDataOrganizer, so they need no spawned vehicle and do not reflect
            // per-vehicle changes.
            return ConstantVehicleDataOrganizer.Get(model).DisplayName;
        }

        public float GetVehicleMaxSpeed(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxSpeed;
        }

        public float GetVehicleMaxBraking(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxBraking;
        }

        public float GetVehicleMaxTraction(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxTraction;
        }

        public float GetVehicleMaxAcceleration(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxAcceleration;
        }

        public int GetVehicleMaxPassengers(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxNumberOfPassengers;
        }

        /// <summary>
        /// MaxOccupants is a separate field from MaxNumberOfPassengers, and GetVehicleOccupants
        /// uses this one as its seat count.
        /// </summary>
        public int GetVehicleMaxOccupants(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).MaxOccupants;
        }

        public int GetVehicleClass(VehicleHash model)
        {
            return ConstantVehicleDataOrganizer.Get(model).VehicleClass;
        }

        public string GetVehicleClassName(int classId)
        {
            // Out-of-range ids, such as -1 or a value equal to the array length, return an empty
            // string instead of throwing.
            if (classId < 0 || classId >= ConstantVehicleDataOrganizer.VehicleClasses.Length)
                return "";

            return ConstantVehicleDataOrganizer.VehicleClasses[classId];
        }
    }
}
