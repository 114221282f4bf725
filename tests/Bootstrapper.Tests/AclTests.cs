/*
 * Tests the command access list by sending simulated player lines to the shared server and
 * checking its printed output. Players log in and out with commands, and NAPI.ACL queries run
 * through Get. Each test quits its players at the end, so the next test starts without logins left
 * over.
 */
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so these tests never share the single
    /// server at the same time.
    /// </summary>
    [Collection("server")]
    public class AclTests
    {
        /// <summary>
        /// The exact chat line a player gets when a command is refused. The asserts match it inside
        /// "chat to {id}: ..." output.
        /// </summary>
        private const string Refused = "You don't have access to this command!";

        [Fact]
        public void ARestrictedCommandRunsOnlyAfterLoginWithTheRightPassword()
        {
            // Both the command name and its alias "r" are checked, so access is enforced on the
            // alias too. Then a wrong password, a first login and a repeated login each print
            // their own result.
            var id = Connect("Alice");
            Assert.Contains($"chat to {id}: {Refused}", Run($"command {id} restricted"));
            Assert.Contains($"chat to {id}: {Refused}", Run($"command {id} r"));
            Assert.Contains("tester: login WrongPassword", Run($"command {id} login wrong"));
            Assert.Contains("tester: login LoginSuccessful Admin", Run($"command {id} login secret"));
            Assert.Contains("tester: login AlreadyLoggedIn Admin", Run($"command {id} login secret"));
            Assert.Contains("tester: restricted ran", Run($"command {id} restricted"));
            Assert.Contains("tester: restricted ran", Run($"command {id} r"));

            // After logout the same command is refused again, so access follows the login and not
            // the earlier successful run.
            Run($"command {id} logout");
            Assert.Contains($"chat to {id}: {Refused}", Run($"command {id} restricted"));
            Run($"quit {id}");
        }

        [Fact]
        public void AnUnknownAccountAndAnAccountWithoutPasswordGiveTheirResults()
        {
            // Zed has no account, so NoAccountFound is followed by an empty group name, hence the
            // trailing space. Bob's account needs no password and logs in as Moderator.
            var zed = Connect("Zed");
            Assert.Contains("tester: login NoAccountFound ", Run($"command {zed} login secret"));
            var bob = Connect("Bob");
            Assert.Contains("tester: login LoginSuccessfulNoPassword Moderator", Run($"command {bob} login"));
            Run($"quit {zed}", $"quit {bob}");
        }

        [Fact]
        public void ALoginEndsWhenThePlayerQuits()
        {
            // Reconnecting with the same name gives a fresh player. It is not logged in and has a
            // null group, so the login ended when the player quit.
            var id = Connect("Alice");
            Run($"command {id} login secret");
            Assert.True(Get(() => NAPI.ACL.IsPlayerLoggedIn(Player(id))));
            Run($"quit {id}");

            id = Connect("Alice");
            Assert.False(Get(() => NAPI.ACL.IsPlayerLoggedIn(Player(id))));
            Assert.Null(Get(() => NAPI.ACL.GetPlayerAclGroup(Player(id))));
            Assert.Contains($"chat to {id}: {Refused}", Run($"command {id} restricted"));
            Run($"quit {id}");
        }

        [Fact]
        public void GroupsNamedByTheCommandAttributeAndByAclXmlAreTheOnlyOnesAllowed()
        {
            // Alice (Admin) is refused "moderate" while Bob (Moderator) may run it. A group only
            // passes when it is named for that command. "calc" stays open to Bob.
            var alice = Connect("Alice");
            var bob = Connect("Bob");
            Run($"command {alice} login secret", $"command {bob} login");
            Assert.Contains($"chat to {alice}: {Refused}", Run($"command {alice} moderate"));
            Assert.Contains("tester: moderate ran", Run($"command {bob} moderate"));
            Assert.Contains($"chat to {bob}: {Refused}", Run($"command {bob} restricted"));
            Assert.Contains("tester: calc 1 2 3", Run($"command {bob} calc 1 2 3"));
            Assert.False(Get(() => NAPI.ACL.DoesPlayerHaveAccessToCommand(Player(bob), "/restricted")));
            Assert.True(Get(() => NAPI.ACL.DoesPlayerHaveAccessToCommand(Player(alice), "/restricted")));
            Run($"quit {alice}", $"quit {bob}");
        }

        /// <summary>
        /// Public so that GetMethod(nameof(Locked)) finds it. It is run on this instance through
        /// ClassInstance.
        /// </summary>
        public void Locked(Player player) => NAPI.Util.ConsoleOutput("locked ran");

        [Fact]
        public void ARuntimeCommandThatRequiresTheAclIsLeftToTheGroupsListingIt()
        {
            // ACLRequired with no group listing "locked" refuses even a logged-in Admin. The
            // command is unregistered afterwards so it does not linger for later tests.
            Do(() => NAPI.Command.Register(GetType().GetMethod(nameof(Locked)), new RuntimeCommandInfo("locked") { ClassInstance = this, ACLRequired = true }));
            var alice = Connect("Alice");
            Run($"command {alice} login secret");
            Assert.Contains($"chat to {alice}: {Refused}", Run($"command {alice} locked"));
            Do(() => NAPI.Command.Unregister("locked"));
            Run($"quit {alice}");
        }
    }
}
