/*
 * Exposes the server's access-control list to scripts, forwarding each call to GameServer.ACL and
 * reading GameServer.ACLEnabled so that login and command checks behave differently when access
 * control is off.
 */
using ZenveRexAPI;
using VelsaRia;

namespace ZenveRexMethods
{
	public class ACL : Clean, IACL
	{
		public bool IsAclEnabled()
		{
			return GameServer.ACLEnabled;
		}

		public string GetPlayerAclGroup(ZenveRexAPI.Player player)
		{
			return GameServer.ACL.GetPlayerGroup(player);
		}

		public bool IsPlayerLoggedIn(ZenveRexAPI.Player player)
		{
			return GameServer.ACL.IsPlayerLoggedIn(player);
		}

		public LoginResult LoginPlayer(ZenveRexAPI.Player player, string password)
		{
			// With the ACL off, no login is attempted and the caller gets LoginResult.ACLDisabled.
			return GameServer.ACLEnabled ? GameServer.ACL.TryLoginPlayer(player, password) : LoginResult.ACLDisabled;
		}

		public void LogoutPlayer(ZenveRexAPI.Player player)
		{
			GameServer.ACL.LogOutClient(player);
		}

		public bool DoesPlayerHaveAccessToCommand(ZenveRexAPI.Player player, string cmd)
		{
			// Leading slashes are removed, so "/kick" and "kick" are looked up the same way.
			cmd = cmd.TrimStart('/');
			// With the ACL off, every command is allowed without consulting GameServer.ACL.
			return !GameServer.ACLEnabled || GameServer.ACL.DoesUserHaveAccessToCommand(player, cmd);
		}
	}
}
