/*
 * Drives the resource API of a running bridge through the shared server fixture. Console commands
 * sent with Run reach the tester and second scripts, and the lines they print are asserted. Direct
 * API calls go through Get and Do so they run on the host's main thread. The tests cover stopping
 * and restarting a resource, settings and config read from its meta data, calls between scripts,
 * resource meta data, the gamemode name, server settings and XML loading.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    /// <summary>
    /// Shares the one fixture with the other server tests, so every test here talks to the same
    /// bridge, and a connected player stays until the test quits it.
    /// </summary>
    [Collection("server")]
    public class ResourceTests
    {
        [Fact]
        public void AResourceStopsAndStartsAgainAtRunTime()
        {
            var id = Connect("Kate");
            // The tester's resource command prints the action, the name, the bool result and the
            // running list; after the stop, the list holds only example and tester.
            var output = Run($"command {id} resource stop second");
            Assert.Contains("second: stopped", output);
            Assert.Contains("tester: stop second True running example,tester", output);
            Assert.False(Get(() => NAPI.Resource.IsResourceRunning("second")));
            // With the resource stopped, its settings command is gone, so the console answers the
            // player that no command was found.
            Assert.Contains("chat to " + id + ": Command not found.", Run($"command {id} settings"));

            output = Run($"command {id} resource start second");
            Assert.Contains("second: started", output);
            Assert.Contains("tester: start second True running example,tester,second", output);
            // Starting a resource that already runs reports False, while the first start reported
            // True and added it back to the running list.
            Assert.Contains("tester: start second False", Run($"command {id} resource start second"));
            Run($"quit {id}");
        }

        [Fact]
        public void SettingsAndAConfigReadBackWhatMetaXmlHolds()
        {
            var id = Connect("Liam");
            // The expected line reads count as 5, the blank setting as fallback, the broken one as
            // 3, and the z attribute of config.xml's first element as 3.
            Assert.Contains("second: settings 5 fallback 3 config 3", Run($"command {id} settings"));
            Run($"quit {id}");

            Assert.True(Get(() => NAPI.Resource.HasResourceSetting("second", "count")));
            Assert.Equal(5, Get(() => NAPI.Resource.GetResourceSetting<int>("second", "count")));
            // A value set at run time is seen by the next read: 5 before, 9 after.
            Do(() => NAPI.Resource.SetResourceSetting("second", "count", 9));
            Assert.Equal(9, Get(() => NAPI.Resource.GetResourceSetting<int>("second", "count")));
            Assert.Equal("A number", Get(() => NAPI.Resource.GetResourceSettingDescription("second", "count")));
            Assert.Equal(new[] { "count", "blank", "broken" }, Get(() => NAPI.Resource.GetResourceSettings("second")));
            // An unknown resource gives the type's default, 0 here, instead of throwing.
            Assert.Equal(default, Get(() => NAPI.Resource.GetResourceSetting<int>("nope", "count")));
        }

        [Fact]
        public void ACallAndAnExportBetweenScriptsReturnTheCalleesValue()
        {
            var id = Connect("Mona");
            // For 21, the call through tester's Helper doubles it to 42, and the export through
            // second's Helper triples it to 63.
            Assert.Contains("tester: call 42 export 63", Run($"command {id} call 21"));
            Run($"quit {id}");
        }

        [Fact]
        public void MetaDataIsReadForAnyExistingResource()
        {
            Assert.Equal("Second", Get(() => NAPI.Resource.GetResourceName("second")));
            Assert.Equal("Stopped and started at run time", Get(() => NAPI.Resource.GetResourceDescription("second")));
            Assert.Equal("tests", Get(() => NAPI.Resource.GetResourceAuthor("second")));
            Assert.Equal("2.0", Get(() => NAPI.Resource.GetResourceVersion("second")));
            Assert.Equal(ResourceType.gamemode, Get(() => NAPI.Resource.GetResourceType("example")));
            // A missing resource reads as a script type with a null name, rather than failing.
            Assert.Equal(ResourceType.script, Get(() => NAPI.Resource.GetResourceType("nope")));
            Assert.Null(Get(() => NAPI.Resource.GetResourceName("nope")));
            Assert.Equal(new[] { "example", "second", "tester" }, Get(() => NAPI.Resource.GetAllResources().OrderBy(r => r).ToArray()));
            // A path that climbs out of the resources folder is not taken as a resource name.
            Assert.False(Get(() => NAPI.Resource.DoesResourceExist("../dotnet")));
            Assert.Equal("example", Get(() => NAPI.Resource.GetCurrentGamemode()));
            Assert.Empty(Get(() => NAPI.Resource.GetMapsForGamemode("example")));
            Assert.Empty(Get(() => NAPI.Resource.GetMapGamemodes("example")));
        }

        [Fact]
        public void TheGamemodeNameIsReadAndChanged()
        {
            Assert.Equal("Example", Get(() => NAPI.Server.GetGamemodeName()));
            Do(() => NAPI.Server.SetGamemodeName("Renamed"));
            Assert.Equal("Renamed", Get(() => NAPI.Server.GetGamemodeName()));
            // Restores the name so that other tests on the shared server still see the original.
            Do(() => NAPI.Server.SetGamemodeName("Example"));
        }

        [Fact]
        public void ServerSettingsComeFromSettingsXml()
        {
            Assert.Equal("Bridge test server", Get(() => NAPI.Server.GetServerName()));
            Assert.Equal(22005, Get(() => NAPI.Server.GetServerPort()));
            Assert.Equal(100, Get(() => NAPI.Server.GetMaxPlayers()));
            Assert.False(Get(() => NAPI.Server.IsPasswordProtected()));
        }

        [Fact]
        public void LoadXmlReadsAFileAndThrowsForAMissingOne()
        {
            Assert.Equal("config", Get(() => NAPI.Resource.LoadXml("resources/second/config.xml").DocumentElement.Name));
            // Relies on Do passing the exception thrown on the main thread back to the test
            // thread.
            Assert.Throws<FileNotFoundException>(() => Do(() => NAPI.Resource.LoadXml("resources/second/none.xml")));
        }
    }
}
