/*
 * Declares a single query that returns every player as a List<Player>.
 */
using System.Collections.Generic;
using ZenveRexAPI;

namespace ZenveRexAPI
{
    public interface IPools
    {
        List<Player> GetAllPlayers();
    }
}
