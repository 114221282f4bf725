/*
 * Empty contract: declares no members, so implementing it adds no obligations.
 */
namespace ZenveRexMethods
{
    public interface IClientEventThreadSafe
    {
    }
}
