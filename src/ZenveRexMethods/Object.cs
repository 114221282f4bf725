/*
 * Creates server-side objects by asking Bootstrapper.Rage to spawn one, then looks up the new
 * entity by its network id in RAGE.Entities.Objects.
 */
using ZenveRexAPI;
using VelsaRia;
using System;

namespace ZenveRexMethods
{
    public class Object : Clean, IObject
    {
        public ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue)
        {
            // Creation runs only on the thread whose id equals NAPI.MainThreadId. Any other caller
            // is reported through API.NotThreadSafeFunc and gets null instead of an object.
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc(nameof(CreateObject));
                return null;
            }

            // The ushort network id returned here is the key that GetAt uses to fetch the wrapper
            // for the object just created.
            ushort netid = Bootstrapper.Rage.CreateObject(model, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, alpha, dimension);
            return RAGE.Entities.Objects.GetAt(netid);
        }

        /// <summary>
        /// The cast reinterprets the int model as a uint, so in the default unchecked context a
        /// model of -1 becomes 4294967295.
        /// </summary>
        public ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue)
            => CreateObject((uint)model, pos, rot, alpha, dimension);

        public ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue)
        {
            Program.Output("WARNING: CreatObject with Quaternion param overload has not yet been implemented.");
            return null;
        }

        public ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue)
        {
            Program.Output("WARNING: CreatObject with Quaternion param overload has not yet been implemented.");
            return null;
        }
    }
}
