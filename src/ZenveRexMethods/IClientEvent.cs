/*
 * Contract for client events in both directions. It sends a named event with arguments to one
 * player, all players, a dimension, a range or a player array. It also binds server handlers to
 * incoming event names.
 */
using System.Reflection;
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IClientEvent
    {
        void TriggerClientEvent(ZenveRexAPI.Player player, string eventName, params object[] args);

        void TriggerClientEventForAll(string eventName, params object[] args);

        void TriggerClientEventInDimension(uint dimension, string eventName, params object[] args);

        void TriggerClientEventInRange(Vector3 pos, float range, string eventName, params object[] args);

        void TriggerClientEventToPlayers(ZenveRexAPI.Player[] players, string eventName, params object[] args);

        /// <summary>
        /// The handler is a MethodInfo invoked on classInstance. Unregister takes only the name, so
        /// registrations are addressed by event name.
        /// </summary>
        void Register(MethodInfo method, string eventName, object classInstance);

        void Unregister(string eventName);
    }
}
