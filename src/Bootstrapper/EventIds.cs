/*
 * Lists the event kinds the bootstrapper tells apart: entity, player, vehicle, colshape and
 * checkpoint events, plus Tick and Unload.
 */
namespace Bootstrapper
{
    /// <summary>
    /// No member is given an explicit value, so the members are numbered from zero in declaration
    /// order. Inserting or reordering a member changes the number of every member after it.
    /// </summary>
    internal enum EventIds
    {
        OnEntityCreated,
        OnEntityDestroyed,
        OnEntityModelChange,
        OnPlayerJoin,
        OnPlayerReady,
        OnPlayerQuit,
        OnPlayerCommand,
        OnPlayerChat,
        OnPlayerStartEnterVehicle,
        OnPlayerEnterVehicle,
        OnPlayerStartExitVehicle,
        OnPlayerExitVehicle,
        OnPlayerDeath,
        OnPlayerSpawn,
        OnPlayerDamage,
        OnPlayerWeaponChange,
        OnPlayerRemoteEvent,
        OnVehicleDeath,
        OnVehicleSirenToggle,
        OnVehicleHornToggle,
        OnTrailerAttached,
        OnVehicleDamage,
        OnPlayerEnterColshape,
        OnPlayerExitColshape,
        OnPlayerEnterCheckpoint,
        OnPlayerExitCheckpoint,
        Tick,
        Unload,
    }
}
