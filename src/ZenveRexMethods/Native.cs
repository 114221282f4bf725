/*
 * Lets server code run a game native, identified by a 64-bit hash, on one player, on all players,
 * on players near a point, or on players in a dimension. Each send method first hands its argument
 * array to EventPusher.Push and then calls the matching Bootstrapper.Rage invoke. That invoke call
 * receives only the target and the hash. Each Hash-typed overload casts the enum to ulong and
 * forwards to its ulong twin, so all of the sending logic lives in the ulong versions.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public class Native : Clean, INative
    {
        public void SendNativeToPlayer(ZenveRexAPI.Player player, ulong longHash, params object[] args)
        {
            // The invoke below takes only the handle and the hash, so the args can reach it only
            // through this earlier push; keep this order.
            EventPusher.Push(args);
            Bootstrapper.Rage.InvokeNativeForPlayer(player.Handle.Value, longHash);
        }

        public void SendNativeToPlayer(ZenveRexAPI.Player player, Hash native, params object[] args)
            => SendNativeToPlayer(player, ((ulong)native), args);

        public void SendNativeToAllPlayers(ulong longHash, params object[] args)
        {
            EventPusher.Push(args);
            Bootstrapper.Rage.InvokeNativeToAll(longHash);
        }

        public void SendNativeToAllPlayers(Hash native, params object[] args)
            => SendNativeToAllPlayers(((ulong)native), args);

        public void SendNativeToPlayersInRange(Vector3 pos, float range, ulong hash, params object[] args)
        {
            EventPusher.Push(args);
            // This overload always passes API.GlobalDimension as the dimension, while the
            // InDimension variant below passes whatever dimension the caller supplies.
            Bootstrapper.Rage.InvokeNativeToPlayersInRange(pos.X, pos.Y, pos.Z, range, API.GlobalDimension, hash);
        }

        public void SendNativeToPlayersInRange(Vector3 pos, float range, Hash native, params object[] args)
            => SendNativeToPlayersInRange(pos, range, ((ulong)native), args);

        public void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, ulong hash, params object[] args)
        {
            EventPusher.Push(args);
            // The vector is unpacked into separate X, Y and Z floats for the bootstrapper, and
            // range and dimension pass through unchanged.
            Bootstrapper.Rage.InvokeNativeToPlayersInRange(pos.X, pos.Y, pos.Z, range, dimension, hash);
        }

        public void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, Hash native, params object[] args)
            => SendNativeToPlayersInRangeInDimension(pos, range, dimension, ((ulong)native), args);

        public void SendNativeToPlayersInDimension(uint dimension, ulong hash, params object[] args)
        {
            EventPusher.Push(args);
            Bootstrapper.Rage.InvokeNativeToPlayersInDimension(dimension, hash);
        }

        public void SendNativeToPlayersInDimension(uint dimension, Hash native, params object[] args)
            => SendNativeToPlayersInDimension(dimension, ((ulong)native), args);

        public T FetchNativeFromPlayer<T>(ZenveRexAPI.Player player, ulong longHash, params object[] args)
        {
            NAPI.Util.ConsoleOutput("WARNING: FetchNativeFromPlayer is not implemented");
            return default(T);
        }

        public T FetchNativeFromPlayer<T>(ZenveRexAPI.Player player, Hash native, params object[] args)
        {
            NAPI.Util.ConsoleOutput("WARNING: FetchNativeFromPlayer is not implemented");
            return default(T);
        }
    }
}
