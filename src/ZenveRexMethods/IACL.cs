/*
 * Contract for access control over players: whether ACL is on at all, a player's group and command
 * rights, and logging a player in with a password or out again.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IACL
    {
        bool DoesPlayerHaveAccessToCommand(ZenveRexAPI.Player player, string cmd);

        string GetPlayerAclGroup(ZenveRexAPI.Player player);

        bool IsAclEnabled();

        bool IsPlayerLoggedIn(ZenveRexAPI.Player player);

        LoginResult LoginPlayer(ZenveRexAPI.Player player, string password);

        void LogoutPlayer(ZenveRexAPI.Player player);
    }
}
