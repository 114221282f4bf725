/*
 * Exercises the server's data stores: shared data on entities, a player's own shared data,
 * server-only entity and world data, and the world's time, weather and IPL list. Most tests run
 * their block through Do and assert inside it. Others wrap the block in Capture and then check the
 * returned output text for what was sent to all clients. A test that needs a player calls Connect
 * first and ends by sending a quit command through Run.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, so these classes take turns on
    /// one server and can see what earlier tests left behind.
    /// </summary>
    [Collection("server")]
    public class DataTests
    {
        [Fact]
        public void SharedDataOfEveryTypeReadsBackAndIsGoneAfterReset()
        {
            Do(() =>
            {
                // The second object gives the entity and handle entries a target, and reading
                // either back must yield this same instance.
                var obj = NAPI.Object.CreateObject(1, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                var other = NAPI.Object.CreateObject(2, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                obj.SetSharedData("int", -5);
                // Unsigned and 64-bit values are read back as signed types: 7u comes back as int
                // 7, and 9ul comes back as long 9.
                obj.SetSharedData("uint", 7u);
                obj.SetSharedData("long", -8L);
                obj.SetSharedData("ulong", 9ul);
                obj.SetSharedData("float", 1.5f);
                obj.SetSharedData("bool", true);
                obj.SetSharedData("string", "text");
                obj.SetSharedData("vector", new Vector3(1, 2, 3));
                obj.SetSharedData("entity", (Entity) other);
                obj.SetSharedData("handle", other.Handle);
                // Values passed as object go through the same store: a boxed 3 reads back as int,
                // and a List<int> reads back as an object whose text is its JSON form.
                obj.SetSharedData("object", (object) 3);
                obj.SetSharedData("json", (object) new List<int> { 1, 2 });

                Assert.Equal(-5, obj.GetSharedData<int>("int"));
                Assert.Equal(7, obj.GetSharedData<int>("uint"));
                Assert.Equal(-8L, obj.GetSharedData<long>("long"));
                Assert.Equal(9L, obj.GetSharedData<long>("ulong"));
                Assert.Equal(1.5f, obj.GetSharedData<float>("float"));
                Assert.True(obj.GetSharedData<bool>("bool"));
                Assert.Equal("text", obj.GetSharedData<string>("string"));
                Assert.Equal(new Vector3(1, 2, 3), obj.GetSharedData<Vector3>("vector"));
                Assert.Same(other, obj.GetSharedData<ZenveRexAPI.Object>("entity"));
                Assert.Same(other, obj.GetSharedData<ZenveRexAPI.Object>("handle"));
                Assert.Equal(3, obj.GetSharedData<int>("object"));
                // Spaces and line breaks are stripped so the check does not depend on JSON
                // formatting; both "[1, 2]" and a multi-line array reduce to "[1,2]".
                Assert.Equal("[1,2]", obj.GetSharedData<object>("json").ToString().Replace(" ", "").Replace("\n", "").Replace("\r", ""));

                Assert.True(obj.HasSharedData("string"));
                obj.ResetSharedData("string");
                Assert.False(obj.HasSharedData("string"));
                // After a reset, the key reads back as null instead of throwing.
                Assert.Null(obj.GetSharedData<object>("string"));

                // The dictionary overload sets several keys in one call, each with its own value
                // type.
                obj.SetSharedData(new Dictionary<string, object> { { "a", 1 }, { "b", "two" } });
                Assert.Equal((1, "two"), (obj.GetSharedData<int>("a"), obj.GetSharedData<string>("b")));
                obj.Delete();
                other.Delete();
            });
        }

        [Fact]
        public void APlayersOwnSharedDataIsKeptApart()
        {
            var id = Connect("Faye");
            Do(() =>
            {
                var player = Player(id);
                player.SetOwnSharedData("cash", 100);
                player.SetSharedData("cash", 5);
                // The key "cash" is held separately in own shared data and in ordinary shared
                // data, so 100 and 5 do not overwrite each other.
                Assert.Equal((100, 5), (player.GetOwnSharedData<int>("cash"), player.GetSharedData<int>("cash")));
                player.SetOwnSharedData(new Dictionary<string, object> { { "rank", "gold" } });
                Assert.Equal("gold", player.GetOwnSharedData<string>("rank"));
                // Resetting the own entry leaves the ordinary shared entry of the same name in
                // place, as the last assert checks.
                player.ResetOwnSharedData("cash");
                Assert.False(player.HasOwnSharedData("cash"));
                Assert.True(player.HasSharedData("cash"));
            });
            Run($"quit {id}");
        }

        [Fact]
        public void EntityAndWorldDataStayOnTheServer()
        {
            Do(() =>
            {
                var obj = NAPI.Object.CreateObject(1, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                NAPI.Data.SetEntityData(obj, "owner", "me");
                Assert.Equal("me", NAPI.Data.GetEntityData(obj, "owner"));
                // GetAllEntityData returns the keys, so after one set it holds exactly "owner".
                Assert.Equal(new[] { "owner" }, NAPI.Data.GetAllEntityData(obj));
                NAPI.Data.ResetEntityData(obj, "owner");
                Assert.False(NAPI.Data.HasEntityData(obj, "owner"));
                obj.Delete();

                NAPI.Data.SetWorldData("round", 3);
                Assert.Equal(3, NAPI.Data.GetWorldData("round"));
                // Only containment is checked, because world data is global and other keys may
                // already be present.
                Assert.Contains("round", NAPI.Data.GetAllWorldData());
                NAPI.Data.ResetWorldData("round");
                Assert.False(NAPI.Data.HasWorldData("round"));
                Assert.Null(NAPI.Data.GetWorldData("round"));
            });
        }

        [Fact]
        public void TimeAndWeatherReadBack()
        {
            var output = Capture(() =>
            {
                // Hours, minutes and seconds read back as a TimeSpan, and the broadcast prints
                // them as 13:30:15.
                NAPI.World.SetTime(13, 30, 15);
                Assert.Equal(new TimeSpan(13, 30, 15), NAPI.World.GetTime());
                NAPI.World.SetWeather(Weather.Thunder);
                Assert.Equal(Weather.Thunder, NAPI.World.GetWeather());
                // The string overload maps "extrasunny" onto Weather.ExtraSunny.
                NAPI.World.SetWeather("extrasunny");
                Assert.Equal(Weather.ExtraSunny, NAPI.World.GetWeather());
            });
            Assert.Contains("time to all: 13:30:15", output);
            // The broadcast names the weather in upper case, as THUNDER.
            Assert.Contains("weather to all: THUNDER", output);
        }

        [Fact]
        public void ResetIplListRemovesEveryRequestedIpl()
        {
            var output = Capture(() =>
            {
                NAPI.World.RequestIpl("one");
                NAPI.World.RequestIpl("two");
                // ResetIplList sends a remove for every IPL requested earlier, so both "one" and
                // "two" get a remove line after their request lines.
                NAPI.World.ResetIplList();
            });
            Assert.Contains("request ipl to all: two", output);
            Assert.Contains("remove ipl to all: one", output);
            Assert.Contains("remove ipl to all: two", output);
        }
    }
}
