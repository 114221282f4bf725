/*
 * Contract for sending chat lines to all players or to one player, each with or without a sender.
 * In every overload oldColors defaults to true.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IChat
    {
        void SendChatMessageToAll(string message, bool oldColors = true);

        void SendChatMessageToAll(string sender, string message, bool oldColors = true);

        void SendChatMessageToPlayer(ZenveRexAPI.Player player, string message, bool oldColors = true);

        void SendChatMessageToPlayer(ZenveRexAPI.Player player, string sender, string message, bool oldColors = true);
    }
}
