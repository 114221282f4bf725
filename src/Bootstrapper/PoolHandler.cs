/*
 * Keeps the GameServer entity lists in step with notices that an entity was created or removed.
 * InternalPoolUpdate takes a handle, its entity type and a create flag. It wraps the handle in the
 * matching API type, then adds it to that type's list if it is absent, or removes it. Every
 * supported type follows this same add-if-absent or remove shape, and an unsupported type throws
 * rather than being ignored. Each call builds a new wrapper, so whether Contains or Remove finds a
 * stored entry depends on how that wrapper type defines equality.
 */
using System;
using ZenveRexAPI;

namespace Bootstrapper
{
    /// <summary>
    /// Has no fields of its own. All the state it changes lives in the VelsaRia.GameServer lists,
    /// which other code also reads.
    /// </summary>
    internal static class PoolHandler
    {
        /// <summary>
        ///     For internal use only
        /// </summary>
        internal static void InternalPoolUpdate(NetHandle handle, EntityType type, bool create)
        {
            // type picks both the wrapper to build and the list to update. create true means add
            // and false means remove, so an entry leaves its list only when the same handle
            // arrives again with false.
            switch (type)
            {
                case EntityType.Player:
                    // The Contains check stops a repeated create notification from listing the same
                    // player twice.
                    var player = new Client(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Clients.Contains(player))
                            VelsaRia.GameServer.Clients.Add(player);
                    }
                    else
                        VelsaRia.GameServer.Clients.Remove(player);
                    break;
                // Vehicles and every case below repeat the player pattern, each against its own
                // GameServer list.
                case EntityType.Vehicle:
                    var vehicle = new Vehicle(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Vehicles.Contains(vehicle))
                            VelsaRia.GameServer.Vehicles.Add(vehicle);
                    }
                    else
                    {
                        VelsaRia.GameServer.Vehicles.Remove(vehicle);
                    }

                    break;
                case EntityType.Object:
                    var obj = new ZenveRexAPI.Object(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Objects.Contains(obj))
                            VelsaRia.GameServer.Objects.Add(obj);
                    }
                    else
                    {
                        VelsaRia.GameServer.Objects.Remove(obj);
                    }

                    break;
                case EntityType.Pickup:
                    var pickup = new Pickup(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Pickups.Contains(pickup))
                            VelsaRia.GameServer.Pickups.Add(pickup);
                    }
                    else
                    {
                        VelsaRia.GameServer.Pickups.Remove(pickup);
                    }

                    break;
                case EntityType.Blip:
                    var blip = new Blip(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Blips.Contains(blip))
                            VelsaRia.GameServer.Blips.Add(blip);
                    }
                    else
                    {
                        VelsaRia.GameServer.Blips.Remove(blip);
                    }

                    break;
                case EntityType.Checkpoint:
                    var checkpoint = new Checkpoint(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Checkpoints.Contains(checkpoint))
                            VelsaRia.GameServer.Checkpoints.Add(checkpoint);
                    }
                    else
                    {
                        VelsaRia.GameServer.Checkpoints.Remove(checkpoint);
                    }

                    break;
                case EntityType.Marker:
                    var marker = new Marker(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.Markers.Contains(marker))
                            VelsaRia.GameServer.Markers.Add(marker);
                    }
                    else
                    {
                        VelsaRia.GameServer.Markers.Remove(marker);
                    }

                    break;
                case EntityType.Colshape:
                    var cs = new ColShape(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.ColShapes.Contains(cs))
                            VelsaRia.GameServer.ColShapes.Add(cs);
                    }
                    else
                    {
                        VelsaRia.GameServer.ColShapes.Remove(cs);
                    }

                    break;
                // TextLabel is the last supported type. A new EntityType value needs its own case
                // here, or it falls through to default and throws.
                case EntityType.TextLabel:
                    var tl = new TextLabel(handle);
                    if (create)
                    {
                        if (!VelsaRia.GameServer.TextLabels.Contains(tl))
                            VelsaRia.GameServer.TextLabels.Add(tl);

                    }
                    else
                    {
                        VelsaRia.GameServer.TextLabels.Remove(tl);
                    }

                    break;
                // Any EntityType value without a case throws ArgumentOutOfRangeException carrying
                // the type it was given, including a numeric value outside the declared members.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
