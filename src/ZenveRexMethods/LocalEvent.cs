/*
 * Raises and registers server-local events keyed by a 64-bit XXHash of the event name's UTF-8
 * bytes. Triggering pushes the arguments to EventPusher before the native trigger call, which
 * carries only the hash.
 */
using ZenveRexAPI;
using VelsaRia;
using NeoSmart.Hashing;
using XXHash = NeoSmart.Hashing.XXHash.XXHash64;
using System.Reflection;
using System.Text;
using Bootstrapper;

namespace ZenveRexMethods
{
    public class LocalEvent : Clean, ILocalEvent
    {
        public void TriggerEvent(string eventName, params object[] args)
        {
            EventPusher.Push(args);

            var eventHash = XXHash.Hash(Encoding.UTF8.GetBytes(eventName));

            Rage.TriggerLocalEvent(eventHash);
        }

        public void Register(MethodInfo method, string eventName, object classInstance)
        {
            // The name is hashed exactly as in TriggerEvent and Unregister, so the three calls
            // meet on the same hash. The plain name is stored alongside it.
            GameServer.LocalEventHandler.RegisterRuntime(XXHash.Hash(Encoding.UTF8.GetBytes(eventName)), eventName, method, classInstance);
        }

        public void Unregister(string eventName)
        {
            GameServer.LocalEventHandler.UnregisterRuntime(XXHash.Hash(Encoding.UTF8.GetBytes(eventName)));
        }
    }
}
