/*
 * Tests command parsing and dispatch by sending "command {id} ..." lines for simulated players and
 * matching the printed tester output or chat lines. It covers argument conversion, optional and
 * greedy parameters, aliases, usage and not-found messages, and commands registered at run time.
 * It also covers the resource command listings and the server switches for error messages. Each
 * test connects its own player and quits it at the end.
 */
using System.Linq;
using System.Reflection;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    [Collection("server")]
    public class CommandTests
    {
        [Fact]
        public void ACommandGetsAnIntAFloatAndTheGreedyRestOfTheLine()
        {
            var id = Connect("Nina");
            // The leading slash is optional. The double space in "rest  of it" survives, so the
            // greedy last parameter keeps the rest of the line verbatim rather than rejoining
            // split words.
            Assert.Contains("tester: calc 5 2.5 the rest  of it", Run($"command {id} /calc 5 2.5 the rest  of it"));
            Run($"quit {id}");
        }

        [Fact]
        public void AnOptionalParameterTakesItsDefaultWhenLeftOut()
        {
            var id = Connect("Omar");
            // With b left out, opt prints its default 7.
            Assert.Contains("tester: opt 1 7", Run($"command {id} opt 1"));
            Assert.Contains("tester: opt 1 2", Run($"command {id} opt 1 2"));
            Run($"quit {id}");
        }

        [Fact]
        public void AnAliasRunsTheSameMethod()
        {
            var id = Connect("Pia");
            // "o" and "optional" run opt with the default for b. The /hi line shows a reply
            // broadcast to all players, prefixed with the sender's name.
            Assert.Contains("tester: opt 3 7", Run($"command {id} o 3"));
            Assert.Contains("tester: opt 4 7", Run($"command {id} optional 4"));
            Assert.Contains("chat to all: Pia: hello Bob", Run($"command {id} /hi Bob"));
            Run($"quit {id}");
        }

        [Fact]
        public void ArgumentsThatDontFitSendTheUsageLine()
        {
            var id = Connect("Quin");
            var usage = $"chat to {id}: USAGE: /calc [number] [fraction] [rest]";
            // "x" cannot be an int, so the player gets the usage line, a FormatException is
            // logged, and calc never runs.
            var output = Run($"command {id} calc x 2.5 rest");
            Assert.Contains(usage, output);
            Assert.Contains("FormatException", output);
            Assert.DoesNotContain("tester: calc", output);
            // A missing greedy rest, a third argument for opt (whose b is not greedy) and no
            // arguments at all each give the usage line.
            Assert.Contains(usage, Run($"command {id} calc 1 2.5"));
            Assert.Contains($"chat to {id}: USAGE: /opt [a] [b?]", Run($"command {id} opt 1 2 3"));
            Assert.Contains($"chat to {id}: USAGE: /opt [a] [b?]", Run($"command {id} opt"));
            Run($"quit {id}");
        }

        [Fact]
        public void AnUnknownCommandSendsTheErrorMessage()
        {
            var id = Connect("Rosa");
            // An unknown name gets the not-found message even when arguments follow it.
            Assert.Contains($"chat to {id}: Command not found.", Run($"command {id} /nothing here"));
            Run($"quit {id}");
        }

        [Fact]
        public void ACommandRegisteredAtRunTimeRunsUntilUnregistered()
        {
            var id = Connect("Sam");
            // The tester's "register" command adds dyn with the alias dy. After "unregister" both
            // the name and the alias are gone.
            Run($"command {id} register");
            Assert.Contains("tester: dyn word", Run($"command {id} dyn word"));
            Assert.Contains("tester: dyn alias", Run($"command {id} dy alias"));
            Assert.Contains($"chat to {id}: USAGE: /dyn [word]", Run($"command {id} dyn"));
            Run($"command {id} unregister");
            Assert.Contains($"chat to {id}: Command not found.", Run($"command {id} dyn word"));
            Assert.Contains($"chat to {id}: Command not found.", Run($"command {id} dy word"));
            Run($"quit {id}");
        }

        [Fact]
        public void AnArgumentConverterOfAnotherScriptConvertsTheArguments()
        {
            var id = Connect("Tara");
            // "x" is turned into 10 by the converter, while "4" parses to 4.
            Assert.Contains("tester: conv 10", Run($"command {id} conv x"));
            Assert.Contains("tester: conv 4", Run($"command {id} conv 4"));
            Run($"quit {id}");
        }

        [Fact]
        public void TheResourceCommandsAreListedWithTheirInfo()
        {
            // Each command name appears once in the list. Aliases come as one comma-joined string
            // in the info. An unknown resource gives an empty list.
            var commands = Get(() => NAPI.Resource.GetResourceCommands("tester"));
            Assert.Contains("calc", commands);
            Assert.Equal(commands.Distinct().Count(), commands.Length);
            Assert.Equal(new[] { "hello" }, Get(() => NAPI.Resource.GetResourceCommands("example")));

            var info = Get(() => NAPI.Resource.GetResourceCommandInfo("tester", "opt"));
            Assert.Equal("opt", info.Command);
            Assert.Equal("o,optional", info.Alias);
            Assert.Equal(new[] { "a", "b" }, info.Parameters);
            Assert.Contains(Get(() => NAPI.Resource.GetResourceCommandInfos("example")), i => i.Command == "hello");
            Assert.Empty(Get(() => NAPI.Resource.GetResourceCommands("nope")));
        }

        [Fact]
        public void TheServerSwitchesChangeWhatThePlayerSees()
        {
            var id = Connect("Uma");
            // Each switch is set back right after its check, because later tests share this server
            // and expect the defaults.
            Do(() => NAPI.Server.SetCommandErrorMessage("No such command."));
            Assert.Contains($"chat to {id}: No such command.", Run($"command {id} nothing"));
            Do(() => NAPI.Server.SetCommandErrorMessage("Command not found."));

            Do(() => NAPI.Server.SetLogCommandParamParserExceptions(false));
            Assert.DoesNotContain("FormatException", Run($"command {id} calc x 1 y"));
            Do(() => NAPI.Server.SetLogCommandParamParserExceptions(true));

            Do(() => NAPI.Server.SetGlobalDefaultCommandMessages(false));
            // With default messages off, neither the not-found nor the usage message reaches the
            // player as chat.
            Assert.DoesNotContain("chat to", Run($"command {id} nothing", $"command {id} calc x 1 y"));
            Do(() => NAPI.Server.SetGlobalDefaultCommandMessages(true));
            Run($"quit {id}");
        }
    }
}
