/*
 * Declares no members; it exists as a type only.
 */
namespace ZenveRexMethods
{
    public interface ICommand
    {
    }
}
