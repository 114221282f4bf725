/*
 * Entity subclass for particle effects, constructible only inside this assembly.
 */
namespace ZenveRexAPI
{
    public class ParticleEffect : Entity
    {
        internal ParticleEffect(NetHandle handle) : base(handle) { }
    }
}
