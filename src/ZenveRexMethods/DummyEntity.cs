/*
 * Creates dummy entities with native calls and reads or changes their numeric dummy type by
 * handle. Creation runs only on the main thread. When shared data is given, its values go to
 * EventPusher and its key strings and count go to the native creator. The new entity is then
 * looked up by the returned id.
 */
using ZenveRexAPI;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bootstrapper;
using static Bootstrapper.EventInternalClass;

namespace ZenveRexMethods
{
    public class DummyEntity : Clean, IDummyEntity
    {
        public unsafe ZenveRexAPI.DummyEntity CreateDummyEntity(int dummyType, Dictionary<string, object> sharedData, uint dimension = uint.MaxValue)
        {
            // Off the main thread, the call is reported through API.NotThreadSafeFunc and null is
            // returned, with no entity created.
            if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc("CreateDummyEntity");

                return null;
            }

            if (sharedData == null)
            {
                // A one-element array is pinned because fixed over an empty array yields a null
                // pointer. The count passed is 0.
                ulong[] noKeys = new ulong[1];

                fixed (ulong* keysPtr = noKeys)
                {

                    ushort id = Rage.CreateDummyEntity(dummyType, 0, keysPtr, dimension);

                    return RAGE.Entities.DummyEntities.GetAt(id);

                }
            }
            else
            {
                var length = sharedData.Count;

                // Values and Keys enumerate in matching order, so the pushed values pair with the
                // keys index by index.
                EventPusher.Push(sharedData.Values.ToArray());

                string[] keys = sharedData.Keys.ToArray();

                var id = Rage._CreateDummyEntity(dummyType, length, keys, dimension);

                return RAGE.Entities.DummyEntities.GetAt(id);
            }
        }

        public int GetDummyEntityType(NetHandle entity)
        {
            return Rage.GetDummyEntityType(entity.Value);
        }

        public void SetDummyEntityType(NetHandle entity, int type)
        {
            Rage.SetDummyEntityType(entity.Value, type);
        }
    }
}
