// Stand-in for the NeoSmart XXHash package (not served by the NuGet registry): only the shapes the
// bridge calls, each handing the work to System.IO.Hashing's XXH64. The unseeded form is seed 0, so
// every way of hashing a name gives the same value.
using System.IO.Hashing;

namespace NeoSmart.Hashing
{
    public interface IHashCore<T>
    {
        T Hash(ulong seed, byte[] data);
    }

    public static class HashCore<TCore, TStreamingCore, T> where TCore : IHashCore<T>, new()
    {
        public static T Hash(ulong seed, byte[] data) => new TCore().Hash(seed, data);
    }
}

namespace NeoSmart.Hashing.XXHash
{
    public class XXHash64Core : IHashCore<ulong>
    {
        public ulong Hash(ulong seed, byte[] data) => XxHash64.HashToUInt64(data, (long)seed);
    }

    public class XXHash64StreamingCore
    {
    }

    public static class XXHash64
    {
        public static ulong Hash(byte[] data) => Hash(0, data);

        public static ulong Hash(ulong seed, byte[] data) => new XXHash64Core().Hash(seed, data);
    }
}
