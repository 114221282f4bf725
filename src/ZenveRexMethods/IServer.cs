/*
 * Declares server-wide reads (player limit, name, port, password flag) and settings for the
 * command error message, default spawn point, gamemode name and logging of command and
 * remote-event parser exceptions.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IServer
    {
        int GetMaxPlayers();

        string GetServerName();

        int GetServerPort();

        bool IsPasswordProtected();

        void SetCommandErrorMessage(string msg);

        void SetDefaultSpawnLocation(Vector3 location, float heading = 0f);

        void SetGamemodeName(string newName);

        void SetLogCommandParamParserExceptions(bool value);

        void SetLogRemoteEventParamParserExceptions(bool value);
    }
}
