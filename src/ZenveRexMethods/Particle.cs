/*
 * Spawns one-shot particle effects by sending a native, by hash, through
 * NAPI.Native.SendNativeToPlayersInRangeInDimension. The native reaches the players within a fixed
 * 40-unit radius of the effect in the given dimension, and the default dimension of uint.MaxValue
 * is passed through as is.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public class Particle : Clean, IParticle
    {
        public ParticleEffect CreateLoopedParticleEffectOnPosition(string ptfxLib, string ptfxName, Vector3 position, Vector3 rotation,
            float scale, uint dimension = uint.MaxValue)
        {
            API.NotImplementedFunc(nameof(CreateLoopedParticleEffectOnPosition));
            return null;
        }

        public ParticleEffect CreateLoopedParticleEffectOnEntity(string ptfxLib, string ptfxName, NetHandle entity,
            Vector3 offset, Vector3 rotation, float scale, int bone = -1, uint dimension = uint.MaxValue)
        {
            API.NotImplementedFunc(nameof(CreateLoopedParticleEffectOnEntity));
            return null;
        }

        public void CreateParticleEffectOnPosition(string ptfxLibrary, string ptfxName, Vector3 position, Vector3 rotation,
            float scale, uint dimension = uint.MaxValue)
        {
            // The position serves both as the centre of the range and as the native's coordinates.
            // The argument order is library, name, X, Y, Z, rotation X, Y, Z, scale, then three
            // trailing zeros.
            NAPI.Native.SendNativeToPlayersInRangeInDimension(position, 40f, dimension, 0x25129531F77B9ED3,
                ptfxLibrary, ptfxName, position.X, position.Y, position.Z, rotation.X, rotation.Y, rotation.Z, scale, 0, 0, 0);
        }

        public void CreateParticleEffectOnEntity(string ptfxLibrary, string ptfxName, NetHandle entity, Vector3 offset, Vector3 rotation,
            float scale, int boneIndex = -1, uint dimension = uint.MaxValue)
        {
            // The range is centred on the entity's position at call time. A boneIndex of 0 or
            // below, including the default -1, picks the native without a bone argument. A
            // positive index such as 5 picks the other hash and places the bone between rotation Z
            // and scale.
            if (boneIndex <= 0)
                NAPI.Native.SendNativeToPlayersInRangeInDimension(NAPI.Entity.GetEntityPosition(entity), 40f, dimension, 0x0D53A3B8DA0809D2,
                    ptfxLibrary, ptfxName, entity, offset.X, offset.Y, offset.Z, rotation.X, rotation.Y, rotation.Z, scale, 0, 0, 0);
            else
                NAPI.Native.SendNativeToPlayersInRangeInDimension(NAPI.Entity.GetEntityPosition(entity), 40f, dimension, 0x0E7E72961BA18619,
                    ptfxLibrary, ptfxName, entity, offset.X, offset.Y, offset.Z, rotation.X, rotation.Y, rotation.Z, boneIndex, scale, 0, 0, 0);
        }
    }
}
