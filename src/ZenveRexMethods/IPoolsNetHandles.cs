/*
 * Declares pool queries for each non-player entity kind, from vehicles to peds. Each returns a
 * list of raw NetHandle values, not typed wrappers as IPools.GetAllPlayers does.
 */
using System.Collections.Generic;
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface IPoolsNetHandles
    {
        List<NetHandle> GetAllVehicles();

        List<NetHandle> GetAllObjects();

        List<NetHandle> GetAllMarkers();
        
        List<NetHandle> GetAllBlips();

        List<NetHandle> GetAllPickups();

        List<NetHandle> GetAllTextLabels();

        List<NetHandle> GetAllColShapes();

        List<NetHandle> GetAllCheckpoints();

        List<NetHandle> GetAllPeds();
    }
}
