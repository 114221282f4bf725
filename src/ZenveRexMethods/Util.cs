/*
 * Scripting helpers for JSON conversion through Newtonsoft.Json, string hashing, console output,
 * and case-insensitive lookup of enum members by name. The name-lookup methods and the
 * weapon-component stub sit in a deprecated region. GetAllWeaponComponents only reports that it is
 * not implemented.
 */
using System;
using System.Linq;
using System.Text;
using ZenveRexAPI;
using VelsaRia;
using Newtonsoft.Json;

namespace ZenveRexMethods
{
    public class Util : Clean, IUtil
    {
        public object FromJson(string json)
        {
            return JsonConvert.DeserializeObject(json);
        }

        public T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public T FromJson<T>(object json)
        {
            // The object is serialized through ToString() before it is deserialized, so it must
            // already hold JSON text.
            return JsonConvert.DeserializeObject<T>(json.ToString());
        }

        public string ToJson(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public uint GetHashKey(string input)
        {
            // Null, empty or whitespace input gives 0 instead of being hashed.
            if (string.IsNullOrWhiteSpace(input))
                return 0u;

            // The input is lowercased before hashing, so "Adder" and "adder" give the same hash.
            byte[] data = Encoding.UTF8.GetBytes(input.ToLower());
            uint hash = 0u;

            // Each byte is added, then the sum is mixed with a left shift of 10 and an XOR with a
            // right shift of 6. All arithmetic wraps around in uint.
            for (int i = 0, l = data.Length; i < l; i++)
            {
                hash += data[i];
                hash += (hash << 10);
                hash ^= (hash >> 6);
            }

            // A final round of shifts spreads the last bytes' bits through the whole value.
            hash += (hash << 3);
            hash ^= (hash >> 11);
            hash += (hash << 15);

            return hash;
        }

        public string GetHashSha256(string input)
        {
            byte[] data = Encoding.UTF8.GetBytes(input);
            var sha256 = new System.Security.Cryptography.SHA256Managed();
            // Each hash byte becomes two lowercase hex digits, giving a 64-character string.
            return sha256.ComputeHash(data).Aggregate(string.Empty, (current, x) => current + $"{x:x2}");
        }

        public void ConsoleOutput(string text)
        {
            Program.Output(text);
        }

        public void ConsoleOutput(string text, params object[] args)
        {
            // This uses string.Format placeholders such as {0}, filled from args.
            Program.Output(string.Format(text, args));
        }

        #region Deprecated Stubs

        public WeaponComponent[] GetAllWeaponComponents(WeaponHash weapon)
        {
            API.NotImplementedFunc("GetAllWeaponComponents");
            return null;
        }

        public VehicleHash VehicleNameToModel(string modelName)
        {
            // The name is compared case-insensitively against each member's name. If nothing
            // matches, FirstOrDefault gives the enum's default value, which is 0.
            return Enum.GetValues(typeof(VehicleHash)).Cast<object>().Where(value => modelName.ToLower() == ((VehicleHash)value).ToString().ToLower()).Select(value => (VehicleHash)value).FirstOrDefault();
        }

        public PedHash PedNameToModel(string modelName)
        {
            return Enum.GetValues(typeof(PedHash)).Cast<object>().Where(value => modelName.ToLower() == ((PedHash)value).ToString().ToLower()).Select(value => (PedHash)value).FirstOrDefault();
        }

        public PickupHash PickupNameToModel(string modelName)
        {
            return Enum.GetValues(typeof(PickupHash)).Cast<object>().Where(value => modelName.ToLower() == ((PickupHash)value).ToString().ToLower()).Select(value => (PickupHash)value).FirstOrDefault();
        }

        public WeaponHash WeaponNameToModel(string modelName)
        {
            return Enum.GetValues(typeof(WeaponHash)).Cast<object>().Where(value => modelName.ToLower() == ((WeaponHash)value).ToString().ToLower()).Select(value => (WeaponHash)value).FirstOrDefault();
        }
        #endregion
    }
}
