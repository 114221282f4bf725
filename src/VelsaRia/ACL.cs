using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// Groups from acl.xml, each with its accounts and the commands it may use, and the players
    /// logged in to them. A command no group lists and no [Command] restricts is open to everyone.
    /// </summary>
    internal class ACL
    {
        private class Group
        {
            public string Name;
            public Dictionary<string, string> Accounts;
            public HashSet<string> Commands;
        }

        private List<Group> _groups = new List<Group>();

        /// <summary>
        /// The group each logged-in player is logged in to; a login lasts until logout or quit.
        /// </summary>
        private readonly Dictionary<Player, string> _loggedIn = new Dictionary<Player, string>();

        internal void Load(string path)
        {
            _groups = XDocument.Load(path).Root.Elements("group").Select(g => new Group
            {
                Name = (string) g.Attribute("name"),
                Accounts = g.Elements("account").ToDictionary(a => (string) a.Attribute("name"), a => (string) a.Attribute("password") ?? ""),
                Commands = new HashSet<string>(g.Elements("command").Select(c => (string) c.Attribute("name")))
            }).ToList();
        }

        public LoginResult TryLoginPlayer(Player player, string password)
        {
            if (_loggedIn.ContainsKey(player))
                return LoginResult.AlreadyLoggedIn;

            var group = _groups.FirstOrDefault(g => g.Accounts.ContainsKey(player.Name));
            if (group == null)
                return LoginResult.NoAccountFound;

            var accountPassword = group.Accounts[player.Name];
            if (accountPassword.Length > 0 && accountPassword != password)
                return LoginResult.WrongPassword;

            _loggedIn[player] = group.Name;
            return accountPassword.Length == 0 ? LoginResult.LoginSuccessfulNoPassword : LoginResult.LoginSuccessful;
        }

        public void LogOutClient(Player player)
        {
            _loggedIn.Remove(player);
        }

        public bool IsPlayerLoggedIn(Player player)
        {
            return _loggedIn.ContainsKey(player);
        }

        public string GetPlayerGroup(Player player)
        {
            return _loggedIn.Get(player);
        }

        public bool DoesUserHaveAccessToCommand(Player player, string cmd)
        {
            // An alias is checked as the command it stands for.
            var command = GameServer.CommandHandler.Find(cmd);
            var name = command?.Command ?? cmd;
            var listedBy = _groups.Where(g => g.Commands.Contains(name)).Select(g => g.Name).ToList();
            var required = command?.ACLRequired;
            if (!listedBy.Any() && required == null)
                return true;

            var group = GetPlayerGroup(player);
            return group != null && (listedBy.Contains(group) || required?.Contains(group) == true);
        }
    }
}
