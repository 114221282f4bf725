/*
 * Contract for checkpoints: created from a model, a position, a direction, a scale and a Color,
 * then read or changed through their NetHandle.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface ICheckpoint
    {
        /// <summary>
        /// Same as the uint-model overload, apart from the signed model.
        /// </summary>
        ZenveRexAPI.Checkpoint CreateCheckpoint(int model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue);

        ZenveRexAPI.Checkpoint CreateCheckpoint(uint model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue);

        Color GetCheckpointColor(NetHandle marker);

        Vector3 GetCheckpointDirection(NetHandle marker);

        float GetCheckpointScale(NetHandle marker);

        /// <summary>
        /// Colour goes in as four separate ints in alpha, red, green, blue order, while creation
        /// and GetCheckpointColor use a Color.
        /// </summary>
        void SetCheckpointColor(NetHandle marker, int alpha, int red, int green, int blue);

        void SetCheckpointDirection(NetHandle marker, Vector3 dir);

        void SetCheckpointScale(NetHandle marker, float scale);
    }
}
