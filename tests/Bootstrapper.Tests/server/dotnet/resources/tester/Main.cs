/*
 * Tester resource script that echoes each server event and command it receives as a console line
 * prefixed with tester, so tests can check arguments, order and player state by matching text.
 * Commands exercise command options: greedy arguments, aliases, defaults, converters, run-time
 * registration and ACL login. Remote events and client triggers cover the client side. An update
 * counter kept in the instance is read back by the ticks command.
 */
using System;
using System.Threading;
using ZenveRexAPI;

public class Main : Script
{
    private int _ticks;

    private static void Say(string text) => NAPI.Util.ConsoleOutput("tester: " + text);

    [ServerEvent(Event.ResourceStart)]
    public void OnStart()
    {
        // Registers OnPing by reflection under the local event name ping, bound to this instance,
        // so that second's ping command reaches it.
        NAPI.LocalEvent.Register(GetType().GetMethod(nameof(OnPing)), "ping", this);
        Say("started");
    }

    [ServerEvent(Event.ResourceStop)]
    public void OnStop() => Say("stopped");

    [ServerEvent(Event.IncomingConnection)]
    public void OnIncoming(string ip, string serial, string socialClub, ulong socialClubId, CancelEventArgs cancel)
    {
        Say($"incoming {ip} {serial} {socialClub} {socialClubId}");
        // Sets Cancel both ways, so only this one social club name is refused and every other
        // connection goes ahead.
        cancel.Cancel = socialClub == "Mallory";
    }

    [ServerEvent(Event.PlayerConnected)]
    public void OnConnected(Player player) => Say($"connected {player.Name} {player.Address} {player.Serial} {player.SocialClubName} {player.SocialClubId}");

    [ServerEvent(Event.PlayerDisconnected)]
    public void OnDisconnected(Player player, DisconnectionType type, string reason) => Say($"disconnected {player.Name} {type} {reason}");

    [ServerEvent(Event.PlayerSpawn)]
    public void OnSpawn(Player player) => Say($"spawn {player.Name}");

    /// <summary>
    /// A missing killer prints as a dash.
    /// </summary>
    [ServerEvent(Event.PlayerDeath)]
    public void OnDeath(Player player, Player killer, uint reason) => Say($"death {player.Name} {killer?.Name ?? "-"} {reason}");

    [ServerEvent(Event.ChatMessage)]
    public void OnChat(Player player, string text) => Say($"chat {player.Name} {text}");

    /// <summary>
    /// Prints the player's own vehicle and seat next to the event arguments, so a test can check
    /// that the player's state is already updated when the event fires.
    /// </summary>
    [ServerEvent(Event.PlayerEnterVehicle)]
    public void OnEnterVehicle(Player player, Vehicle vehicle, sbyte seat) => Say($"enter vehicle {player.Name} {vehicle.Id} {seat} in {player.Vehicle?.Id} seat {player.VehicleSeat} occupant {vehicle.Occupants.Contains(player)}");

    [ServerEvent(Event.PlayerExitVehicle)]
    public void OnExitVehicle(Player player, Vehicle vehicle) => Say($"exit vehicle {player.Name} {vehicle.Id} in vehicle {player.IsInVehicle}");

    [ServerEvent(Event.PlayerExitVehicleAttempt)]
    public void OnExitVehicleAttempt(Player player, Vehicle vehicle) => Say($"exit vehicle attempt {player.Name} {vehicle.Id}");

    [ServerEvent(Event.PlayerDamage)]
    public void OnDamage(Player player, float health, float armor) => Say($"damage {player.Name} {health} {armor}");

    [ServerEvent(Event.PlayerWeaponSwitch)]
    public void OnWeaponSwitch(Player player, WeaponHash from, WeaponHash to) => Say($"weapon {player.Name} {(uint) from} {(uint) to}");

    [ServerEvent(Event.VehicleDamage)]
    public void OnVehicleDamage(Vehicle vehicle, float body, float engine) => Say($"vehicle damage {vehicle.Id} {body} {engine}");

    [ServerEvent(Event.VehicleTyreBurst)]
    public void OnTyreBurst(Vehicle vehicle, int index) => Say($"tyre {vehicle.Id} {index}");

    [ServerEvent(Event.VehicleDeath)]
    public void OnVehicleDeath(Vehicle vehicle) => Say($"vehicle death {vehicle.Id}");

    /// <summary>
    /// Prints the trailer both from the argument and from the vehicle's Trailer property, so the
    /// two can be compared.
    /// </summary>
    [ServerEvent(Event.VehicleTrailerChange)]
    public void OnTrailer(Vehicle vehicle, Vehicle trailer) => Say($"trailer {vehicle.Id} {trailer.Id} {vehicle.Trailer.Id}");

    [ServerEvent(Event.PlayerEnterColshape)]
    public void OnEnterColshape(ColShape shape, Player player) => Say($"enter colshape {shape.Id} {player.Name}");

    [ServerEvent(Event.PlayerEnterCheckpoint)]
    public void OnEnterCheckpoint(Checkpoint checkpoint, Player player) => Say($"enter checkpoint {checkpoint.Id} {player.Name}");

    [ServerEvent(Event.EntityCreated)]
    public void OnEntityCreated(Entity entity) => Say($"created {entity.Type} {entity.Id}");

    [ServerEvent(Event.EntityDeleted)]
    public void OnEntityDeleted(Entity entity) => Say($"deleted {entity.Type} {entity.Id}");

    [ServerEvent(Event.EntityModelChange)]
    public void OnModelChange(Entity entity, uint model) => Say($"model {entity.Type} {entity.Id} {model}");

    [ServerEvent(Event.Update)]
    public void OnUpdate() => _ticks++;

    [Command("ticks")]
    public void Ticks(Player player) => Say($"ticks {_ticks}");

    /// <summary>
    /// With GreedyArg, the last string takes the rest of the line, spaces included.
    /// </summary>
    [Command("calc", GreedyArg = true)]
    public void Calc(Player player, int number, float fraction, string rest) => Say($"calc {number} {fraction} {rest}");

    /// <summary>
    /// b falls back to 7 when left out; the command also answers to o and optional.
    /// </summary>
    [Command("opt", Alias = "o,optional")]
    public void Optional(Player player, int a, int b = 7) => Say($"opt {a} {b}");

    /// <summary>
    /// Arguments go through tester's Helper.Convert, which reads x as 10 and converts anything else
    /// in the usual way.
    /// </summary>
    [Command("conv", ArgumentConverter = "Helper.Convert")]
    public void Converted(Player player, int value) => Say($"conv {value}");

    [Command("register")]
    public void Register(Player player) =>
        NAPI.Command.Register(GetType().GetMethod(nameof(Dynamic)), new RuntimeCommandInfo("dyn") { ClassInstance = this, Alias = "dy" });

    [Command("unregister")]
    public void Unregister(Player player) => NAPI.Command.Unregister("dyn");

    public void Dynamic(Player player, string word) => Say($"dyn {word}");

    [Command("restricted", Alias = "r")]
    public void Restricted(Player player) => Say("restricted ran");

    [Command("moderate", "USAGE: /moderate", "Moderator")]
    public void Moderate(Player player) => Say("moderate ran");

    /// <summary>
    /// The password defaults to empty; the handler prints the login result and the group the player
    /// is in afterwards.
    /// </summary>
    [Command("login")]
    public void Login(Player player, string password = "") => Say($"login {NAPI.ACL.LoginPlayer(player, password)} {NAPI.ACL.GetPlayerAclGroup(player)}");

    [Command("logout")]
    public void Logout(Player player) => NAPI.ACL.LogoutPlayer(player);

    [Command("call")]
    public void Call(Player player, int value) => Say($"call {NAPI.Resource.Call(this, "Helper", "Twice", value)} export {NAPI.Exported.second.Twice(value)}");

    [Command("resource", GreedyArg = true)]
    public void Resource(Player player, string action, string name) =>
        Say($"{action} {name} {(action == "stop" ? NAPI.Resource.StopResource(name) : NAPI.Resource.StartResource(name))} running {string.Join(",", NAPI.Resource.GetRunningResources())}");

    [RemoteEvent("typed")]
    public void Typed(Player player, int number, float fraction, string text, bool flag) => Say($"typed {player.Name} {number} {fraction} {text} {flag}");

    /// <summary>
    /// Receives the raw argument array and prints only its length.
    /// </summary>
    [RemoteEvent("raw")]
    public void Raw(Player player, object[] args) => Say($"raw {args.Length}");

    [RemoteEvent]
    public void SenderOnly(Player player) => Say($"sender only {player.Name}");

    [Command("registerremote")]
    public void RegisterRemote(Player player) => NAPI.ClientEvent.Register(GetType().GetMethod(nameof(DynamicRemote)), "dynremote", this);

    [Command("unregisterremote")]
    public void UnregisterRemote(Player player) => NAPI.ClientEvent.Unregister("dynremote");

    public void DynamicRemote(Player player, string text) => Say($"dynremote {text}");

    public void OnPing(int number, string text) => Say($"ping {number} {text}");

    [Command("show")]
    public void Show(Player player)
    {
        player.TriggerEvent("show", new Vector3(1, 2, 3), player, 5, "five", true);
        NAPI.ClientEvent.TriggerClientEventForAll("all", 1.5f);
        NAPI.ClientEvent.TriggerClientEventInRange(new Vector3(0, 0, 0), 10, "near");
        NAPI.ClientEvent.TriggerClientEventInDimension(3, "dimension");
        NAPI.ClientEvent.TriggerClientEventToPlayers(new[] { player }, "players", 7L);
        // Calls the thread-safe variants from a separate thread. Join keeps the command from
        // returning before they have run, so their output lands in what the command's caller
        // captures.
        var thread = new Thread(() =>
        {
            NAPI.ClientEventThreadSafe.TriggerClientEvent(player, "threaded", 8, "off");
            NAPI.ClientEventThreadSafe.TriggerClientEventForAll("threadedall", new Vector3(4, 5, 6));
            NAPI.ClientEventThreadSafe.TriggerClientEventToPlayers(new NetHandle[] { player }, "threadedplayers", player);
        });
        thread.Start();
        thread.Join();
    }
}
