/*
 * Triggers explosions and projectiles by sending client natives, named by fixed hashes, to the
 * players selected by dimension. Explosions go only to players within 50 units of the position.
 * Projectiles go to every player in the dimension, with no range limit. The owned variants pass
 * the owner's handle as an extra argument.
 */
using ZenveRexAPI;
using ZenveRexMethods;
using Bootstrapper;

namespace ZenveRexMethods
{
    public class Explosion : Clean, IExplosion
    {
        public void CreateExplosion(ExplosionType explosionType, Vector3 position, float damageScale = 1f, uint dimension = uint.MaxValue)
        {
            // The 50f radius around the position limits which players receive the native. The
            // explosion type enum is passed as an int, followed by the damage scale.
            NAPI.Native.SendNativeToPlayersInRangeInDimension(position, 50f, dimension, 0xE3AD2BDBAEE269ACl, position.X, position.Y, position.Z,
                                                              ( int ) explosionType, damageScale, true, false, 1f);
        }

        public void CreateOwnedExplosion(ZenveRexAPI.Player owner, ExplosionType explosionType, Vector3 position, float damageScale = 1f,
                                         uint dimension = uint.MaxValue)
        {
            NAPI.Native.SendNativeToPlayersInRangeInDimension(position, 50f, dimension, 0x3EC1A39A03FF110A, owner.Handle, position.X, position.Y, position.Z,
                                                              ( int ) explosionType, damageScale, true, false, 1f);
        }

        public void CreateProjectile(WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1f, uint dimension = uint.MaxValue)
        {
            // The weapon hash is cast to uint and then to int, so values above int.MaxValue are
            // passed as their negative bit pattern. The owner argument is null here.
            NAPI.Native.SendNativeToPlayersInDimension(dimension, 0xD2F6F6FC4C503C52L, start.X, start.Y, start.Z, target.X, target.Y, target.Z, damage, 1,
                                                      (int) ( uint ) weapon, null, true, false, speed);
        }

        public void CreateOwnedProjectile(ZenveRexAPI.Player owner, WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1f,
                                          uint dimension = uint.MaxValue)
        {
            // Same as the unowned call, but the owner's handle replaces the null owner argument.
            NAPI.Native.SendNativeToPlayersInDimension(dimension, 0xD2F6F6FC4C503C52L, start.X, start.Y, start.Z, target.X, target.Y, target.Z, damage, 1, ( int ) ( uint ) weapon,
                                                      owner.Handle, true, false, speed);
        }
    }
}
