/*
 * Contract for collision shapes: circle, 2D rectangle, 3D box, cylinder and sphere. Each shape can
 * be deleted or tested against a point.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IColShape
    {
        ZenveRexAPI.ColShape CreatCircleColShape(float x, float y, float range, uint dimension = uint.MaxValue);

        ZenveRexAPI.ColShape Create2DColShape(float x, float y, float width, float height, uint dimension = uint.MaxValue);

        /// <summary>
        /// The box is given by two Vector3 values, start and end, instead of a position and size.
        /// </summary>
        ZenveRexAPI.ColShape Create3DColShape(Vector3 start, Vector3 end, uint dimension = uint.MaxValue);

        ZenveRexAPI.ColShape CreateCylinderColShape(Vector3 position, float range, float height, uint dimension = uint.MaxValue);

        ZenveRexAPI.ColShape CreateSphereColShape(Vector3 position, float range, uint dimension = uint.MaxValue);

        /// <summary>
        /// Takes the ColShape object, whereas most other contracts here work through a NetHandle.
        /// </summary>
        void DeleteColShape(ZenveRexAPI.ColShape shape);

        bool IsPointWithinColshape(ZenveRexAPI.ColShape shape, Vector3 point);
    }
}
