using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using VelsaRia;
using ZenveRexAPI;

namespace ZenveRexMethods
{
    /// <summary>
    /// Fixed data of each vehicle model, read once from vehicleData.json in the bridge folder and
    /// keyed by the hash of the model name.
    /// </summary>
    internal static class ConstantVehicleDataOrganizer
    {
        internal class VehicleData
        {
            public string Name;
            public string DisplayName;
            public int VehicleClass;
            public float MaxSpeed;
            public float MaxBraking;
            public float MaxTraction;
            public float MaxAcceleration;
            public int MaxNumberOfPassengers;
            public int MaxOccupants;
        }

        private class DataFile
        {
            public string[] VehicleClasses;
            public List<VehicleData> Vehicles;
        }

        private static readonly DataFile Data = JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(GameServer.BridgeFolder + "vehicleData.json"));

        private static readonly Dictionary<uint, VehicleData> Models = Data.Vehicles.ToDictionary(v => NAPI.Util.GetHashKey(v.Name));

        internal static string[] VehicleClasses => Data.VehicleClasses;

        /// <summary>
        /// A model the file doesn't hold gives empty data.
        /// </summary>
        internal static VehicleData Get(VehicleHash model)
        {
            return Models.TryGetValue((uint) model, out var data) ? data : new VehicleData();
        }
    }
}
