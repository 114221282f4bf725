/*
 * Gives the entity pool queries for the IPools interface. Each method returns the GetAll list of
 * the matching EntityManager collection: players, vehicles, objects, blips, markers, pickups, text
 * labels, collision shapes, checkpoints, dummy entities and peds. The class keeps no state and
 * does no filtering, so a caller gets whatever that collection's GetAll returns.
 */
using System.Collections.Generic;
using Bootstrapper;
using System;
using RAGE;
using ZenveRexAPI;


namespace ZenveRexMethods
{
    public class Pools : Clean, IPools
    {
		public List<ZenveRexAPI.Player> GetAllPlayers()
        {
            return EntityManager.Players.GetAll();
        }
        public List<ZenveRexAPI.Vehicle> GetAllVehicles()
        {
            return EntityManager.Vehicles.GetAll();
        }
        public List<ZenveRexAPI.Object> GetAllObjects()
        {
            return EntityManager.Objects.GetAll();
        }
        public List<ZenveRexAPI.Blip> GetAllBlips()
        {
            return EntityManager.Blips.GetAll();
        }
        public List<ZenveRexAPI.Marker> GetAllMarkers()
        {
            return EntityManager.Markers.GetAll();
        }
        public List<ZenveRexAPI.Pickup> GetAllPickups()
        {
            return EntityManager.Pickups.GetAll();
        }
        public List<ZenveRexAPI.TextLabel> GetAllTextLabels()
        {
            return EntityManager.TextLabels.GetAll();
        }
        public List<ZenveRexAPI.ColShape> GetAllColShapes()
        {
            return EntityManager.Colshapes.GetAll();
        }
        public List<ZenveRexAPI.Checkpoint> GetAllCheckpoints()
        {
            return EntityManager.Checkpoints.GetAll();
        }
        public List<ZenveRexAPI.DummyEntity> GetAllDummyEntities()
        {
            return EntityManager.DummyEntities.GetAll();
        }
        public List<ZenveRexAPI.Ped> GetAllPeds()
        {
            return EntityManager.Peds.GetAll();
        }
    }
}
