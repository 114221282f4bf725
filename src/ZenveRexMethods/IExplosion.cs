/*
 * Contract for explosions and projectiles, each with an owned form that takes a Player as the
 * first parameter.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IExplosion
    {
        /// <summary>
        /// damageScale defaults to 1.
        /// </summary>
        void CreateExplosion(ExplosionType explosionType, Vector3 position, float damageScale = 1, uint dimension = uint.MaxValue);

        void CreateOwnedExplosion(ZenveRexAPI.Player owner, ExplosionType explosionType, Vector3 position, float damageScale = 1, uint dimension = uint.MaxValue);

        /// <summary>
        /// speed defaults to -1, while damage has no default and must always be given.
        /// </summary>
        void CreateOwnedProjectile(ZenveRexAPI.Player owner, WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1, uint dimension = uint.MaxValue);

        void CreateProjectile(WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1, uint dimension = uint.MaxValue);
    }
}
