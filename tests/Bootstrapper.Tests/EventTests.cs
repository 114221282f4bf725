/*
 * Checks remote events sent by a player and local events passed between scripts. Also covers what
 * the server sends to clients: client events, natives, explosions, particles and notifications.
 * The tests drive the server with text commands through Run or wrap NAPI calls in Capture, then
 * match the output. Client event names appear in that output as the XxHash64 of their UTF-8 bytes,
 * which Hash computes again for the expected text.
 */
using System.IO.Hashing;
using System.Text;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    [Collection("server")]
    public class EventTests
    {
        /// <summary>
        /// The format "x16" pads to 16 lowercase hex digits, so the result matches the id printed
        /// after "0x".
        /// </summary>
        private static string Hash(string name) => XxHash64.HashToUInt64(Encoding.UTF8.GetBytes(name)).ToString("x16");

        [Fact]
        public void ARemoteEventGetsItsArgumentsConvertedToTheMethodsParameters()
        {
            var id = Connect("Vera");
            // The text arguments are converted to the handler's int, float, string and bool
            // parameters, so "true" arrives as True.
            Assert.Contains("tester: typed Vera 5 2.5 hi True", Run($"remote {id} typed 5 2.5 hi true"));
            Assert.Contains("tester: raw 3", Run($"remote {id} raw 1 two 3.5"));
            Assert.Contains("tester: sender only Vera", Run($"remote {id} SenderOnly"));
            Run($"quit {id}");
        }

        [Fact]
        public void ARemoteEventWithBadArgumentsIsDroppedAndLogged()
        {
            var id = Connect("Walt");
            var output = Run($"remote {id} typed five 2.5 hi true");
            Assert.DoesNotContain("tester: typed", output);
            // "five" cannot be converted to int, so the handler never runs and the FormatException
            // is logged. Passing too few arguments also keeps the handler from running.
            Assert.Contains("FormatException", output);
            Assert.DoesNotContain("tester: typed", Run($"remote {id} typed 5"));
            Run($"quit {id}");
        }

        [Fact]
        public void ARemoteEventRegisteredAtRunTimeRunsUntilUnregistered()
        {
            var id = Connect("Xena");
            // A chat command registers the handler, and a second command removes it. After that,
            // the same remote call reaches nothing.
            Run($"command {id} registerremote");
            Assert.Contains("tester: dynremote hey", Run($"remote {id} dynremote hey"));
            Run($"command {id} unregisterremote");
            Assert.DoesNotContain("tester: dynremote", Run($"remote {id} dynremote hey"));
            Run($"quit {id}");
        }

        [Fact]
        public void ALocalEventReachesAnotherScriptsHandlerWithItsArguments()
        {
            var id = Connect("Yuri");
            Assert.Contains("tester: ping 1 two", Run($"command {id} ping"));
            Run($"quit {id}");
        }

        [Fact]
        public void ClientEventsShowTheirReceiversAndArguments()
        {
            var id = Connect("Zara");
            var output = Run($"command {id} show");
            Assert.Contains($"event 0x{Hash("show")} to {id}: vector (1, 2, 3), entity Player {id}, int 5, string \"five\", bool True", output);
            // The pattern allows other player ids around this one, since a broadcast may list
            // every connected player.
            Assert.Matches($"event 0x{Hash("all")} to [0-9, ]*{id}[0-9, ]*: float 1.5", output);
            Assert.Matches($"event 0x{Hash("near")} to [0-9, ]*{id}[0-9, ]*: no arguments", output);
            // No player is listed as a receiver, so the output reads "to none".
            Assert.Contains($"event 0x{Hash("dimension")} to none: no arguments", output);
            Assert.Contains($"event 0x{Hash("players")} to {id}: long 7", output);
            Assert.Contains($"event 0x{Hash("threaded")} to {id}: int 8, string \"off\"", output);
            Assert.Matches($"event 0x{Hash("threadedall")} to [0-9, ]*{id}[0-9, ]*: vector \\(4, 5, 6\\)", output);
            Assert.Contains($"event 0x{Hash("threadedplayers")} to {id}: entity Player {id}", output);
            Run($"quit {id}");
        }

        [Fact]
        public void NativesExplosionsParticlesAndNotificationsReachThePlayers()
        {
            var id = Connect("Abel");
            var output = Capture(() =>
            {
                NAPI.Native.SendNativeToPlayer(Player(id), 0x1234ul, 1, "a");
                NAPI.Explosion.CreateExplosion(default, new Vector3(0, 0, 0));
                NAPI.Explosion.CreateOwnedProjectile(Player(id), WeaponHash.Pistol, new Vector3(0, 0, 0), new Vector3(1, 0, 0), 5);
                NAPI.Particle.CreateParticleEffectOnPosition("lib", "fx", new Vector3(0, 0, 1), new Vector3(0, 0, 0), 2);
                NAPI.Notification.SendNotificationToPlayer(Player(id), "look");
            });
            Assert.Contains($"native 0x0000000000001234 to {id}: int 1, string \"a\"", output);
            // Native ids are printed as 16 upper-case hex digits. The pattern "(float [01], ){6}"
            // accepts six floats, each 0 or 1.
            Assert.Matches($"native 0xE3AD2BDBAEE269AC to [0-9, ]*{id}[0-9, ]*: float 0, float 0, float 0, int 0, float 1, bool True, bool False, float 1", output);
            // The int 453432689 is the value WeaponNameToModel("Pistol") is expected to return,
            // here passed for WeaponHash.Pistol.
            Assert.Matches($"native 0xD2F6F6FC4C503C52 to [0-9, ]*{id}[0-9, ]*: (float [01], ){{6}}int 5, int 1, int 453432689, entity Player {id}, bool True", output);
            Assert.Matches($"native 0x25129531F77B9ED3 to [0-9, ]*{id}[0-9, ]*: string \"lib\", string \"fx\", float 0, float 0, float 1", output);
            Assert.Contains($"notification to {id}: look", output);
            Run($"quit {id}");
        }
    }
}
