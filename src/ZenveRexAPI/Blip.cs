/*
 * Blip keeps only the handle passed to its base class. Every property read or write calls
 * NAPI.Blip again, so nothing is cached here.
 */
namespace ZenveRexAPI
{
    public class Blip : Entity
    {
        /// <summary>
        /// Internal, so only this assembly creates Blip objects.
        /// </summary>
        internal Blip(NetHandle handle) : base(handle) { }

        /// <summary>
        /// Position and Transparency override Entity's versions, so they use the blip calls.
        /// </summary>
        public override Vector3 Position { get => NAPI.Blip.GetBlipPosition(this); set => NAPI.Blip.SetBlipPosition(this, value); }
        public override int Transparency { get => NAPI.Blip.GetBlipTransparency(this); set => NAPI.Blip.SetBlipTransparency(this, value); }
        public int Color { get => NAPI.Blip.GetBlipColor(this); set => NAPI.Blip.SetBlipColor(this, value); }
        public string Name { get => NAPI.Blip.GetBlipName(this); set => NAPI.Blip.SetBlipName(this, value); }
        public bool ShortRange { get => NAPI.Blip.GetBlipShortRange(this); set => NAPI.Blip.SetBlipShortRange(this, value); }
        public uint Sprite { get => NAPI.Blip.GetBlipSprite(this); set => NAPI.Blip.SetBlipSprite(this, value); }
        public float Scale { get => NAPI.Blip.GetBlipScale(this); set => NAPI.Blip.SetBlipScale(this, value); }
    }
}
