/*
 * Wraps a server marker entity, reading and writing its type, scale, direction and colour through
 * NAPI.Marker on every property access.
 */
namespace ZenveRexAPI
{
    public class Marker : Entity
    {
        internal Marker(NetHandle handle) : base(handle) { }

        public uint MarkerType { get => NAPI.Marker.GetMarkerType(this); set => NAPI.Marker.SetMarkerType(this, value); }
        public float Scale { get => NAPI.Marker.GetMarkerScale(this); set => NAPI.Marker.SetMarkerScale(this, value); }
        public Vector3 Direction { get => NAPI.Marker.GetMarkerDirection(this); set => NAPI.Marker.SetMarkerDirection(this, value); }
        /// <summary>
        /// The setter splits the colour and passes alpha first, then red, green and blue.
        /// </summary>
        public Color Color { get => NAPI.Marker.GetMarkerColor(this); set => NAPI.Marker.SetMarkerColor(this, value.Alpha, value.Red, value.Green, value.Blue); }
    }
}
