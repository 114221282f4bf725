/*
 * Checkpoint forwards its scale, direction and color to NAPI.Checkpoint on each access and keeps
 * no values of its own.
 */
namespace ZenveRexAPI
{
    public class Checkpoint : Entity
    {
        /// <summary>
        /// Internal, so only this assembly creates Checkpoint objects.
        /// </summary>
        internal Checkpoint(NetHandle handle) : base(handle) { }

        public float Scale { get => NAPI.Checkpoint.GetCheckpointScale(this); set => NAPI.Checkpoint.SetCheckpointScale(this, value); }
        public Vector3 Direction { get => NAPI.Checkpoint.GetCheckpointDirection(this); set => NAPI.Checkpoint.SetCheckpointDirection(this, value); }
        /// <summary>
        /// Alpha goes first, as with Marker.
        /// </summary>
        public Color Color { get => NAPI.Checkpoint.GetCheckpointColor(this); set => NAPI.Checkpoint.SetCheckpointColor(this, value.Alpha, value.Red, value.Green, value.Blue); }
    }
}
