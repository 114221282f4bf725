/*
 * Declares world-state control: reading and setting the clock and weather, requesting, removing
 * and resetting IPLs by name, and deleting world props near a position.
 */
using System;
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IWorld
    {
        TimeSpan GetTime();

        Weather GetWeather();

        void RemoveIpl(string iplName);

        void RequestIpl(string iplName);

        void ResetIplList();

        /// <summary>
        /// Time is set as three separate ints but read through GetTime as a TimeSpan.
        /// </summary>
        void SetTime(int hours, int minutes, int seconds);

        /// <summary>
        /// Weather can be set by string or by Weather value, but GetWeather returns only the
        /// Weather form.
        /// </summary>
        void SetWeather(string weather);

        void SetWeather(Weather weather);

        void DeleteWorldProp(uint modelHash, Vector3 position, float radius);

        void DeleteWorldProp(int modelHash, Vector3 position, float radius);
    }
}
