/*
 * World methods: prop deletions and loaded IPLs are recorded in GameServer collections as well as
 * sent to the natives, while weather and clock values are converted to the strings and packed
 * integers the natives take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ZenveRexAPI;
using VelsaRia;
using Bootstrapper;

namespace ZenveRexMethods
{
    public class World : Clean, IWorld
    {
        public void DeleteWorldProp(uint modelHash, Vector3 position, float radius)
        {
            // The deletion is stored before the per-player removal, and the loop reaches only
            // players in the pool at this moment.
            GameServer.DeletedWorldProps.Add(new Tuple<uint, Vector3, float>(modelHash, position, radius));

            foreach (var client in NAPI.Pools.GetAllPlayers())
                Rage.RemoveObject(client.Handle.Value, modelHash, position.X, position.Y, position.Z, radius);
        }

        public void DeleteWorldProp(int modelHash, Vector3 position, float radius)
        {
            DeleteWorldProp((uint)modelHash, position, radius);
        }

        public void RequestIpl(string iplName)
        {
            Rage.RequestIpl(iplName);
            GameServer.IPLs.Add(iplName);
        }

        public void RemoveIpl(string iplName)
        {
            Rage.RemoveIpl(iplName);
            GameServer.IPLs.Remove(iplName);
        }

        public void ResetIplList()
        {
            // RemoveIpl removes each name from the list, so a copy is walked.
            GameServer.IPLs.ToList().ForEach(RemoveIpl);
            GameServer.IPLs.Clear();
        }

        public void SetWeather(string weather)
        {
            Rage.SetWeather(weather);
        }

        public void SetWeather(Weather weather)
        {
            Rage.SetWeather(Enum.GetName(typeof(Weather), weather).ToUpper());
        }

        public Weather GetWeather()
        {
            var weatherName = Marshal.PtrToStringUTF8(Rage.GetWeather()); 

            // Matches case-insensitively against enum member names; with no match FirstOrDefault
            // yields the enum's zero value.
            return Enum.GetValues(typeof(Weather)).Cast<object>()
                .Where(value => weatherName.ToUpper() == value.ToString().ToUpper()).Select(value => (Weather) value)
                .FirstOrDefault();
        }

        public void SetTime(int hours, int minutes, int seconds)
        {
            // Packs hours in bits 0-7, minutes in 8-15 and seconds in 16-23; 14:30:05 gives (5 <<
            // 16) + (30 << 8) + 14 = 335374.
            Rage.SetTime((seconds << 16) + (minutes << 8) + hours);
        }
        
        public TimeSpan GetTime()
        {
            var t = Rage.GetTime();
            return new TimeSpan((t >> 24) & 0xFF, (t >> 16) & 0xFF, (t >> 8) & 0xFF);
        }
    }
}
