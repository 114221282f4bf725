/*
 * Contract with no members; implementing it requires nothing.
 */
namespace ZenveRexMethods
{
    public interface ILocalEvent
    {
    }
}
