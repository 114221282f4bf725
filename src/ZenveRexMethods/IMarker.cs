/*
 * Contract for markers: created from a type, a position, a direction, a rotation, a scale, a Color
 * and a bobbing flag. They are then read or changed through their NetHandle. Only the direction,
 * never the rotation, can be read back after creation.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IMarker
    {
        /// <summary>
        /// The same as the uint overload, apart from the signed marker type.
        /// </summary>
        ZenveRexAPI.Marker CreateMarker(int markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color, bool bobUpAndDown = false, uint dimension = uint.MaxValue);

        ZenveRexAPI.Marker CreateMarker(uint markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color, bool bobUpAndDown = false, uint dimension = uint.MaxValue);

        bool GetMarkerBobUpAndDown(NetHandle marker);

        Color GetMarkerColor(NetHandle marker);

        Vector3 GetMarkerDirection(NetHandle marker);

        float GetMarkerScale(NetHandle marker);

        /// <summary>
        /// Returned as uint, while SetMarkerType accepts both int and uint.
        /// </summary>
        uint GetMarkerType(NetHandle marker);

        void SetMarkerBobUpAndDown(NetHandle marker, bool state);

        /// <summary>
        /// Colour goes in as four ints in alpha, red, green, blue order, while GetMarkerColor
        /// returns a Color.
        /// </summary>
        void SetMarkerColor(NetHandle marker, int alpha, int red, int green, int blue);

        void SetMarkerDirection(NetHandle marker, Vector3 dir);

        void SetMarkerScale(NetHandle marker, float scale);

        void SetMarkerType(NetHandle marker, int type);

        void SetMarkerType(NetHandle marker, uint type);
    }
}
