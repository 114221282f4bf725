/*
 * Checks the bridge's start, player and shutdown behaviour against the shared fixture's host.
 * Console lines such as connect, chat, quit and stop run on the main thread, and the tests assert
 * on the tester resource's echoed lines and on the host's own output. Some checks poll, because
 * log files are written in the background and respawns and queued tasks fire after a delay.
 * Parallel runs are turned off for the whole assembly, so tests that touch the one shared host
 * never overlap.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bootstrapper.Tests
{
    [Collection("server")]
    public class StartTests
    {
        /// <summary>
        /// The log file once it holds the text, or after three seconds: lines are written in the
        /// background.
        /// </summary>
        private static string LogFile(string name, string text)
        {
            // Polls every 20 ms for up to three seconds and returns the file's text either way, so
            // a miss shows up as the caller's failed assertion with the content in hand.
            var until = Environment.TickCount64 + 3000;
            while (!File.ReadAllText(name).Contains(text) && Environment.TickCount64 < until)
                Thread.Sleep(20);
            return File.ReadAllText(name);
        }

        [Fact]
        public void StartLoadsEveryResourceAndRunsItsResourceStart()
        {
            // StartOutput holds everything printed while the host started, taken once by the
            // fixture.
            Assert.Contains("Starting Bridge test server (port 22005, 100 players)", StartOutput);
            Assert.Contains("example: loading commands.. found 1 command(s)", StartOutput);
            Assert.Contains("example: started as example", StartOutput);
            Assert.Contains("tester: started", StartOutput);
            Assert.Contains("second: started", StartOutput);
        }

        [Fact]
        public void ConnectSpawnsChatIsBroadcastAndLoggedAndQuitIsRaised()
        {
            // The connect line gives name, address, serial, social club name and id, in the order
            // the incoming handler echoes them back.
            var id = Connect("Carol 10.0.0.7 serial-c CarolSC 77");
            var output = Run($"chat {id} hello there");
            Assert.Contains("tester: chat Carol hello there", output);
            Assert.Contains("chat to all: Carol: hello there", output);
            // The chat line lands in the server log after a prefix closed by a bracket, written in
            // the background, so it is polled.
            Assert.Contains("]Carol: hello there", LogFile("server_logs.txt", "]Carol: hello there"));

            output = Run($"quit {id} bye");
            Assert.Contains("tester: disconnected Carol Left bye", output);
            // After quitting, the player is gone from the pool.
            Assert.False(Get(() => NAPI.Pools.GetAllPlayers().Exists(p => p.Id == id)));
        }

        [Fact]
        public void ConnectPassesTheConnectionLineAndSpawnsAtTheDefaultLocation()
        {
            // Calls Run directly instead of Connect so that the whole connection output, from the
            // incoming event to the spawn, is kept.
            var output = Run("connect Dora 10.0.0.8 serial-d DoraSC 78");
            Assert.Contains("tester: incoming 10.0.0.8 serial-d DoraSC 78", output);
            Assert.Contains("tester: connected Dora 10.0.0.8 serial-d DoraSC 78", output);
            Assert.Matches("chat to \\d+: Welcome, Dora!", output);
            Assert.Matches("spawn \\d+ at \\(0, 0, 0\\) heading 0", output);
            Assert.Contains("tester: spawn Dora", output);
            // Looks the player up by name, since the id was not parsed from the output here.
            Run("quit " + Get(() => NAPI.Player.GetPlayerFromName("Dora").Id));
        }

        [Fact]
        public void ChatGoesToOnePlayerOrToAllWithOldColourCodesConverted()
        {
            var id = Connect("Cora");
            var output = Capture(() =>
            {
                NAPI.Chat.SendChatMessageToPlayer(Player(id), "~r~red ~w~white");
                NAPI.Chat.SendChatMessageToAll("Server", "~g~green");
                // A blank message is expected to go out as a dash under the colour code asserted
                // below.
                NAPI.Chat.SendChatMessageToAll(" ");
            });
            Assert.Contains($"chat to {id}: !{{red}}red !{{white}}white", output);
            Assert.Contains("chat to all: Server: !{limegreen}green", output);
            Assert.Contains("chat to all: !{255, 255, 255, 0}-", output);
            Run($"quit {id}");
        }

        [Fact]
        public void TheLegacyApiKeepsTheOldColourSwitch()
        {
            // With the colour switch false, the old codes pass through unchanged.
            var output = Capture(() => API.Shared.SendChatMessageToAll("~r~x", false));
            Assert.Contains("chat to all: ~r~x", output);
        }

        [Fact]
        public void AHandlerCancelsAnIncomingConnection()
        {
            // The tester's incoming handler refuses this social club name, so no connected event
            // follows.
            var output = Run("connect Mallory 10.0.0.9 serial-m Mallory");
            Assert.Contains("connection refused: Mallory", output);
            Assert.DoesNotContain("tester: connected Mallory", output);
        }

        [Fact]
        public void DeathRespawnsAboutFourSecondsLater()
        {
            var id = Connect("Dave");
            var started = Environment.TickCount64;
            // The last field, 65535, comes out as no killer, printed as a dash; RunUntil waits up
            // to 8 s for the respawn line.
            var output = RunUntil($"OnPlayerDeath {id} 5 65535", $"spawn {id} at", 8000);
            Assert.Contains("tester: death Dave - 5", output);
            Assert.Contains($"spawn {id} at (0, 0, 0)", output);
            // Allows 3500 to 7000 ms around the expected four seconds, leaving room for tick and
            // polling delays.
            Assert.InRange(Environment.TickCount64 - started, 3500, 7000);
            Run($"quit {id}");
        }

        [Fact]
        public void KickAndBanEndTheConnectionAndABanRefusesTheSerial()
        {
            var eve = Connect("Eve 10.0.0.10 serial-e");
            var output = Capture(() => Player(eve).Kick("too loud"));
            Assert.Contains($"kick {eve}: too loud", output);
            Assert.Contains("tester: disconnected Eve Kicked too loud", output);

            var frank = Connect("Frank 10.0.0.11 serial-f");
            output = Capture(() => Player(frank).Ban("cheating"));
            Assert.Contains($"ban {frank}: cheating", output);
            // Reconnecting with the same line after the ban is refused.
            Assert.Contains("connection refused: Frank", Run("connect Frank 10.0.0.11 serial-f"));
        }

        [Fact]
        public void DeletedWorldPropsReachPlayersOnlineAndThoseWhoJoinLater()
        {
            var before = Connect("Gina");
            var output = Capture(() => NAPI.World.DeleteWorldProp(123u, new Vector3(1, 2, 3), 5));
            // A player who is online is sent the removal at once.
            Assert.Contains($"remove world prop 123 at (1, 2, 3) radius 5 to {before}", output);

            output = Run("connect Hank");
            // A player joining later gets the same removal on connect, under whatever id it was
            // given.
            Assert.Matches("remove world prop 123 at \\(1, 2, 3\\) radius 5 to \\d+", output);
            Run($"quit {before}", "quit " + Get(() => NAPI.Player.GetPlayerFromName("Hank").Id));
        }

        [Fact]
        public void TasksQueuedFromAnyThreadRunOnTheMainThreadAfterTheirDelay()
        {
            var ran = new ManualResetEventSlim();
            var onMainThread = false;
            var queued = Environment.TickCount64;
            long elapsed = 0;
            // Queued from the test thread, not the main one, with a 300 ms delay.
            NAPI.Task.Run(() =>
            {
                onMainThread = Thread.CurrentThread.ManagedThreadId == NAPI.MainThreadId;
                elapsed = Environment.TickCount64 - queued;
                ran.Set();
            }, 300);
            // Waits up to three seconds; the callback must have run on the main thread and no
            // earlier than the delay.
            Assert.True(ran.Wait(3000));
            Assert.True(onMainThread);
            Assert.True(elapsed >= 300);
        }

        [Fact]
        public void UpdateIsRaisedEachTick()
        {
            var id = Connect("Ivy");
            // Takes the number after the ticks prefix, up to the end of its line.
            var first = int.Parse(Run($"command {id} ticks").Split("tester: ticks ")[1].Split('\n')[0]);
            Thread.Sleep(300);
            var second = int.Parse(Run($"command {id} ticks").Split("tester: ticks ")[1].Split('\n')[0]);
            // Between two reads 300 ms apart, at least 3 and at most 40 update ticks must have
            // passed.
            Assert.InRange(second - first, 3, 40);
            Run($"quit {id}");
        }

        [Fact]
        public void ExceptionsGoToTheExceptionLog()
        {
            Do(() => NAPI.Log.Exception("something broke"));
            Assert.Contains("something broke", LogFile("server_exceptions.txt", "something broke"));
        }

        [Fact]
        public void StopRaisesResourceStopAndKicksEveryPlayer()
        {
            var id = Connect("Jack");
            var output = Run("stop");
            Assert.Contains("Shutting down..", output);
            Assert.Contains("tester: stopped", output);
            Assert.Contains($"kick {id}: Server Shutdown.", output);
            Assert.Contains("tester: disconnected Jack Kicked Server Shutdown.", output);
            // Resource stop must print before any kick.
            Assert.True(output.IndexOf("tester: stopped") < output.IndexOf("kick "));
        }
    }
}
