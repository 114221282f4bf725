// Stand-in for the native game server (see README): the vehicle natives over the in-memory World.
using System;
using System.Collections.Generic;
using static Server.World;

namespace Server
{
    internal static partial class Natives
    {
        private static Ent V(ushort id) => Get(VehicleType, id);

        private static ushort CreateVehicle(uint model, float x, float y, float z, float heading, string numberPlate, byte alpha, int colorType, int color1, int color2,
            bool locked, bool engine, uint dimension) =>
            Create(VehicleType, model, x, y, z, dimension, e =>
            {
                e.Rotation[2] = heading;
                e.Set("NumberPlate", numberPlate);
                e.Alpha = alpha;
                e.Set("ColorType", colorType);
                e.Set("Color" + true, color1);
                e.Set("Color" + false, color2);
                e.Set("Locked", locked);
                e.Set("Engine", engine);
                e.Set("EngineHealth", 1000f);
                e.Set("BodyHealth", 1000f);
            });

        private static void RepairVehicle(ushort id)
        {
            V(id).Set("EngineHealth", 1000f);
            V(id).Set("BodyHealth", 1000f);
        }

        private static void SpawnVehicle(ushort id, float x, float y, float z, float heading)
        {
            V(id).Position = new[] { x, y, z };
            V(id).Rotation = new[] { 0f, 0f, heading };
            RepairVehicle(id);
        }

        /// <summary>
        /// The vehicle is wrecked, and the server says so as it would for a game client's report.
        /// </summary>
        private static void ExplodeVehicle(ushort id)
        {
            if (!Exists(VehicleType, id)) return;
            V(id).Set("EngineHealth", -4000f);
            V(id).Set("BodyHealth", 0f);
            Print(string.Format("explode vehicle {0} to all", id));
            Host.Current.Call("OnVehicleDeath", id, 0u, ushort.MaxValue);
        }

        private static void SetVehicleNumberPlate(ushort id, string numberPlate) => V(id).Set("NumberPlate", numberPlate);
        private static IntPtr GetVehicleNumberPlate(ushort id) => KeepString(V(id).Get<string>("NumberPlate"));
        private static void SetVehicleMod(ushort id, int state, int mod) => V(id).Map<int, int>("Mods")[state] = mod;
        private static int GetVehicleMod(ushort id, int state) => V(id).Map<int, int>("Mods").GetValueOrDefault(state);

        /// <summary>
        /// A player's id, a ped's as 100000 + id, or uint.MaxValue for an empty seat.
        /// </summary>
        private static uint GetVehiclePassengerAtSeat(ushort id, int seat) => V(id).Map<int, ushort>("Seats").TryGetValue(seat, out var player) ? player : uint.MaxValue;

        private static ushort GetVehicleController(ushort id) => V(id).Map<int, ushort>("Seats").GetValueOrDefault(0, ushort.MaxValue);
        private static void SetVehicleLocked(ushort id, bool toggle) => V(id).Set("Locked", toggle);
        private static bool GetVehicleLocked(ushort id) => V(id).Get<bool>("Locked");
        private static void SetVehicleCustomTires(ushort id, bool enable) => V(id).Set("CustomTires", enable);
        private static bool GetVehicleCustomTires(ushort id) => V(id).Get<bool>("CustomTires");
        private static bool GetVehicleSpecialLightStatus(ushort id) => V(id).Get<bool>("SpecialLight");
        private static void SetVehicleSpecialLightStatus(ushort id, bool state) => V(id).Set("SpecialLight", state);
        private static ushort GetVehicleTrailer(ushort id) => V(id).Get("Trailer", ushort.MaxValue);
        private static ushort GetVehicleTraileredBy(ushort id) => V(id).Get("TraileredBy", ushort.MaxValue);
        private static void SetVehicleSirenState(ushort id, bool toggle) => V(id).Set("Siren", toggle);
        private static bool GetVehicleSirenState(ushort id) => V(id).Get<bool>("Siren");
        private static void SetVehicleEngineStatus(ushort id, bool toggle) => V(id).Set("Engine", toggle);
        private static bool GetVehicleEngineStatus(ushort id) => V(id).Get<bool>("Engine");
        private static void SetVehicleExtra(ushort id, int state, bool toggle) => V(id).Map<int, bool>("Extras")[state] = toggle;
        private static bool GetVehicleExtra(ushort id, int state) => V(id).Map<int, bool>("Extras").GetValueOrDefault(state);

        /// <summary>
        /// Set as color &lt;&lt; 24 | type &lt;&lt; 16, read back as type &lt;&lt; 8 | color.
        /// </summary>
        private static void SetVehiclePaint(ushort id, bool primary, int state) => V(id).Set("Paint" + primary, ((state >> 16) & 0xFF) << 8 | ((state >> 24) & 0xFF));

        private static int GetVehiclePaint(ushort id, bool primary) => V(id).Get<int>("Paint" + primary);
        private static void SetVehicleColor(ushort id, bool primary, int color) => V(id).Set("Color" + primary, color);
        private static int GetVehicleColor(ushort id, bool primary) => V(id).Get<int>("Color" + primary);
        private static void SetVehicleCustomColor(ushort id, bool primary, int color) => V(id).Set("CustomColor" + primary, color);
        private static int GetVehicleCustomColor(ushort id, bool primary) => V(id).Get<int>("CustomColor" + primary);
        private static void SetVehicleNeonState(ushort id, bool turnedOn) => V(id).Set("Neon", turnedOn);
        private static bool GetVehicleNeonState(ushort id) => V(id).Get<bool>("Neon");
        private static void SetVehicleNeonColor(ushort id, int color) => V(id).Set("NeonColor", color);
        private static int GetVehicleNeonColor(ushort id) => V(id).Get<int>("NeonColor");
        private static void SetVehicleEngineHealth(ushort id, float health) => V(id).Set("EngineHealth", health);
        private static float GetVehicleEngineHealth(ushort id) => V(id).Get<float>("EngineHealth");
        private static void SetVehicleBodyHealth(ushort id, float health) => V(id).Set("BodyHealth", health);
        private static float GetVehicleBodyHealth(ushort id) => V(id).Get<float>("BodyHealth");
    }
}
