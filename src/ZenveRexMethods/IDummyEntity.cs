/*
 * Declares no members, so implementers owe nothing to it.
 */
namespace ZenveRexMethods
{
    public interface IDummyEntity
    {
    }
}
