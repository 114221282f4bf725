/*
 * Contract for creating objects from an int or uint model, with the rotation given as a Quaternion
 * or a Vector3. Only the Vector3 forms take an alpha.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IObject
    {
        ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue);

        ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue);

        ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue);

        ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue);
    }
}
