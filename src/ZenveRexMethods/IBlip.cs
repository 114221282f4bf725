/*
 * Contract for map blips: creating them from a sprite, from an entity handle, from a bare
 * position, or from a position with a range. Once created, each property is read and written
 * through the blip's NetHandle. Sprite and colour appear in several integer widths, so callers
 * pick the overload that matches the type they hold.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IBlip
    {
        /// <summary>
        /// Same parameters as the uint-sprite overload below, apart from the signed sprite. Callers
        /// holding an int land here without a cast.
        /// </summary>
        ZenveRexAPI.Blip CreateBlip(int sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false, short rotation = 0, uint dimension = uint.MaxValue);

        /// <summary>
        /// Needs only a handle; every other property comes from the blip's default state or from
        /// later setters.
        /// </summary>
        ZenveRexAPI.Blip CreateBlip(NetHandle entity);

        ZenveRexAPI.Blip CreateBlip(uint sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false, short rotation = 0, uint dimension = uint.MaxValue);

        ZenveRexAPI.Blip CreateBlip(Vector3 pos, uint dimension = uint.MaxValue);

        ZenveRexAPI.Blip CreateBlip(Vector3 pos, float range, uint dimension = uint.MaxValue);

        /// <summary>
        /// Colour is read back as an int, while creation takes it as a byte.
        /// </summary>
        int GetBlipColor(NetHandle blip);

        string GetBlipName(NetHandle blip);

        Vector3 GetBlipPosition(NetHandle blip);

        int GetBlipRouteColor(NetHandle blip);

        bool GetBlipRouteVisible(NetHandle blip);

        float GetBlipScale(NetHandle blip);

        bool GetBlipShortRange(NetHandle blip);

        /// <summary>
        /// The getter returns uint, and setting is possible through both the int and uint overloads
        /// further down.
        /// </summary>
        uint GetBlipSprite(NetHandle blip);

        int GetBlipTransparency(NetHandle blip);

        void SetBlipColor(NetHandle blip, int color);

        void SetBlipName(NetHandle blip, string name);

        void SetBlipPosition(NetHandle blip, Vector3 newPos);

        void SetBlipRouteColor(NetHandle blip, int color);

        void SetBlipRouteVisible(NetHandle blip, bool visible);

        void SetBlipScale(NetHandle blip, float scale);

        void SetBlipShortRange(NetHandle blip, bool range);

        void SetBlipSprite(NetHandle blip, int sprite);

        void SetBlipSprite(NetHandle blip, uint sprite);

        /// <summary>
        /// Takes an int, while GetBlipTransparency returns an int and creation takes alpha as a
        /// byte.
        /// </summary>
        void SetBlipTransparency(NetHandle blip, int alpha);
    }
}
