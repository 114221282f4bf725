namespace ZenveRexAPI
{
    /// <summary>
    /// Three sequential floats, the layout in which natives hand positions back.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// Rotation type of the object overloads that are not implemented yet.
    /// </summary>
    public struct Quaternion
    {
    }
}
