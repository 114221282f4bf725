namespace ZenveRexMethods
{
    /// <summary>
    /// Common base of the NAPI method classes.
    /// </summary>
    public abstract class Clean
    {
    }
}
