/*
 * Thin setters and getters over GameServer's global state and its server config: spawn defaults,
 * gamemode name, player and port limits, chat and command behaviour, and whether parser exceptions
 * are logged. Changes take effect on the shared GameServer fields and so apply server-wide.
 */
using System;
using ZenveRexAPI;
using VelsaRia;

namespace ZenveRexMethods
{
    public class Server : Clean, IServer
    {
        /// <summary>
        /// The heading defaults to 0 and is always overwritten along with the location.
        /// </summary>
        public void SetDefaultSpawnLocation(Vector3 location, float heading = 0.0f)
        {
            GameServer.DefaultSpawnLocation = location;
            GameServer.DefaultSpawnLocationHeading = heading;
        }

        public void SetGamemodeName(string newName)
        {
            // A null, empty or whitespace-only name throws ArgumentNullException and leaves the
            // running gamemode's name unchanged.
            if (string.IsNullOrWhiteSpace(newName)) throw new ArgumentNullException(nameof(newName));
            GameServer.Gamemode.MetaData.Info.Name = newName;
        }

        public string GetGamemodeName()
        {
            return GameServer.Gamemode.MetaData.Info.Name;
        }

        public int GetMaxPlayers()
        {
            return GameServer.ServerConfig.MaxPlayers;
        }

        public int GetServerPort()
        {
            return GameServer.ServerConfig.Port;
        }

        public string GetServerName()
        {
            return GameServer.ServerConfig.Name;
        }

        public bool IsPasswordProtected()
        {
            // Any non-empty password, even one of only spaces, counts as protected.
            return !string.IsNullOrEmpty(GameServer.ServerConfig.Password);
        }

        public void SetCommandErrorMessage(string msg)
        {
            GameServer.ErrorCmd = msg;
        }

        public void SetAutoRespawnAfterDeath(bool value)
        {
            GameServer.AutoRespawn = value;
        }

        public void SetAutoSpawnOnConnect(bool value)
        {
            GameServer.AutoConnectSpawn = value;
        }

        public void SetLogCommandParamParserExceptions(bool value)
        {
            GameServer.GlobalLogBadCommandParams = value;
        }

        public void SetLogRemoteEventParamParserExceptions(bool value)
        {
            GameServer.GlobalLogBadRemoteEventParams = value;
        }

        public void SetGlobalServerChat(bool value)
        {
            GameServer.GlobalChat = value;
        }

        public void SetGlobalDefaultCommandMessages(bool value)
        {
            GameServer.GlobalDefaultCommandMessages = value;
        }
    }
}
