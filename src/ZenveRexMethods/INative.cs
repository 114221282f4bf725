/*
 * Contract for running natives on clients. A native can be sent to every player, to one player, to
 * a dimension, to a range, or to a range within a dimension. Only the single-player fetch brings a
 * value back. Every target has a Hash overload and a ulong overload, and Hash's underlying type is
 * ulong, so the raw form takes the same value without the enum.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface INative
    {
        /// <summary>
        /// The result type is chosen by the caller through T; the natives are given the args as
        /// they stand.
        /// </summary>
        T FetchNativeFromPlayer<T>(ZenveRexAPI.Player player, Hash native, params object[] args);

        T FetchNativeFromPlayer<T>(ZenveRexAPI.Player player, ulong longHash, params object[] args);

        void SendNativeToAllPlayers(Hash native, params object[] args);

        void SendNativeToAllPlayers(ulong longHash, params object[] args);

        void SendNativeToPlayer(ZenveRexAPI.Player player, Hash native, params object[] args);

        void SendNativeToPlayer(ZenveRexAPI.Player player, ulong longHash, params object[] args);

        void SendNativeToPlayersInDimension(uint dimension, Hash native, params object[] args);

        void SendNativeToPlayersInDimension(uint dimension, ulong hash, params object[] args);

        void SendNativeToPlayersInRange(Vector3 pos, float range, Hash native, params object[] args);

        void SendNativeToPlayersInRange(Vector3 pos, float range, ulong hash, params object[] args);

        /// <summary>
        /// Combines the range and dimension filters that the two overloads above apply separately.
        /// </summary>
        void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, Hash native, params object[] args);

        void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, ulong hash, params object[] args);
    }
}
