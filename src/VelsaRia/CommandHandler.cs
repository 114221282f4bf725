/*
 * Keeps two lookup tables and turns a player's command line into a method call. Resource commands
 * are stored per resource as a CommandCollection keyed by directory name. Runtime commands are
 * stored under each of their names and aliases, and all those keys point to one CommandParser.
 * Find checks the runtime table first, then the resource collections. Parse splits the line,
 * checks the argument count, converts each argument and invokes the method with the sender as the
 * first argument.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// The commands of every running resource and those registered at run time, and the parsing of
    /// a player's command line into a call.
    /// </summary>
    internal class CommandHandler
    {
        /// <summary>
        /// Keyed by resource directory name; Register replaces the collection of a resource
        /// registered again under the same name.
        /// </summary>
        private readonly Dictionary<string, CommandCollection> _commands = new Dictionary<string, CommandCollection>();

        /// <summary>
        /// A command's name and every alias map to the same parser object, which lets
        /// UnregisterRuntime find and drop all of them together.
        /// </summary>
        private readonly Dictionary<string, CommandParser> _runtimeCommands = new Dictionary<string, CommandParser>();

        public void Register(Resources res)
        {
            _commands.Set(res.DirectoryName, new CommandCollection(res));
        }

        public void Unregister(string resource)
        {
            _commands.Remove(resource);
        }

        public void RegisterRuntime(MethodInfo method, RuntimeCommandInfo info)
        {
            var parameters = method.GetParameters();
            // Used only to build PublicInfo; this constructor gets no aclRequired values, so its
            // ACLRequired stays null.
            var attribute = new CommandAttribute(info.CommandString, info.CommandHelpText)
            {
                GreedyArg = info.GreedyArg, SensitiveInfo = info.SensitiveInfo, Alias = info.Alias, Hide = info.Hide,
                Description = info.Description, Group = info.Group
            };
            // For Hello(Player player, string name = "world") registered as "hello" with no help
            // text, HelpText becomes "USAGE: /hello [name?]" and OptionalArguments is 1, because
            // Skip(1) leaves out the Player parameter.
            var parser = new CommandParser
            {
                Command = info.CommandString,
                Method = method,
                Parameters = parameters,
                ClassInstance = info.ClassInstance,
                Greedy = info.GreedyArg,
                Sensitive = info.SensitiveInfo,
                Hide = info.Hide,
                Description = info.Description,
                Group = info.Group,
                // A runtime command that requires the ACL is left to the groups acl.xml lists it in.
                ACLRequired = info.ACLRequired ? new List<string>() : null,
                Usage = info.CommandHelpText,
                HelpText = !string.IsNullOrEmpty(info.CommandHelpText)
                    ? info.CommandHelpText
                    : "USAGE: /" + info.CommandString + string.Concat(parameters.Skip(1).Select(p => " [" + (p.IsOptional ? p.Name + "?" : p.Name) + "]")),
                OptionalArguments = parameters.Skip(1).Count(p => p.IsOptional),
                PublicInfo = new CommandInfo(info.CommandString, parameters, attribute)
            };
            // Wraps the converter in a lambda so CommandHandler calls it the same way as a
            // converter set on a resource command.
            if (info.ArgumentConverter != null)
                parser.CustomArgumentParser = (target, argument) => info.ArgumentConverter(target, argument);

            parser.Aliases = string.IsNullOrEmpty(info.Alias) ? new string[0] : info.Alias.Split(',');
            // The command name is registered as well as the aliases; a name already taken by
            // another runtime command is overwritten, and the new parser wins.
            foreach (var name in parser.Aliases.Prepend(parser.Command))
                _runtimeCommands[name] = parser;
        }

        public void UnregisterRuntime(string commandName)
        {
            // Accepts "/hello" as well as "hello", and any alias finds the parser; an unknown name
            // does nothing.
            if (!_runtimeCommands.TryGetValue(commandName.TrimStart('/'), out var parser))
                return;
            // ToList copies the matching keys first, because removing from a Dictionary while
            // enumerating it throws.
            foreach (var name in _runtimeCommands.Where(c => c.Value == parser).Select(c => c.Key).ToList())
                _runtimeCommands.Remove(name);
        }

        public string[] GetResourceCommands(string resource)
        {
            // Distinct keeps one entry per parser object, so a parser stored under several keys is
            // listed once.
            return _commands.TryGetValue(resource, out var collection)
                ? collection.ResourceCommands.Values.Distinct().Select(p => p.Command).ToArray()
                : new string[0];
        }

        public CommandInfo[] GetResourceCommandInfos(string resource)
        {
            return _commands.TryGetValue(resource, out var collection)
                ? collection.ResourceCommands.Values.Distinct().Select(p => p.PublicInfo).ToArray()
                : new CommandInfo[0];
        }

        public CommandInfo GetCommandInfo(string resource, string command)
        {
            // A missing resource or command gives default(CommandInfo), whose string and array
            // fields are null.
            return _commands.TryGetValue(resource, out var collection) && collection.ResourceCommands.TryGetValue(command, out var parser)
                ? parser.PublicInfo
                : default(CommandInfo);
        }

        /// <summary>
        /// The command a name or alias stands for; runtime commands come first.
        /// </summary>
        internal CommandParser Find(string name)
        {
            // A runtime command hides a resource command of the same name.
            if (_runtimeCommands.TryGetValue(name, out var parser))
                return parser;
            // Get yields null for a missing key, so this returns the first collection holding the
            // name, in the dictionary's enumeration order.
            return _commands.Values.Select(c => c.ResourceCommands.Get(name)).FirstOrDefault(p => p != null);
        }

        /// <summary>
        /// Runs the command the line names. False only when no command has that name; arguments
        /// that don't fit send the player the command's help text.
        /// </summary>
        public bool Parse(Player sender, string command)
        {
            // "  /hi bob " becomes "hi bob", and "hi" is the name looked up.
            var line = command.Trim().TrimStart('/');
            var name = line.Split(' ')[0];
            var parser = Find(name);
            if (parser == null)
                return false;

            // Greedy splits the line into no more parts than there are parameters, so the last one
            // keeps the rest of the line.
            var parts = line.Split(' ', parser.Greedy ? parser.Parameters.Length : int.MaxValue,
                StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            var given = parts.Length - 1;
            var max = parser.Parameters.Length - 1;
            // For Hello (two parameters, one optional), max is 1, so 0 or 1 arguments pass. "/hi a
            // b" gives 2 and gets help, unless Greedy splits it into "hi" and "a b".
            if (given < max - parser.OptionalArguments || given > max)
            {
                SendHelp(sender, parser);
                return true;
            }

            // Slot 0 is always the sender; the counts above exclude it on both sides.
            var arguments = new object[parser.Parameters.Length];
            arguments[0] = sender;
            for (var i = 1; i < arguments.Length; i++)
            {
                var parameter = parser.Parameters[i];
                // The count check already makes sure only optional parameters are missing, and C#
                // puts those last, so each missing slot takes its declared default.
                if (i > given)
                {
                    arguments[i] = parameter.DefaultValue;
                    continue;
                }

                try
                {
                    // Invariant culture makes "1.5" parse the same on any server locale; a value
                    // that does not convert throws and is handled below.
                    arguments[i] = parser.CustomArgumentParser != null
                        ? parser.CustomArgumentParser(parameter.ParameterType, parts[i])
                        : Convert.ChangeType(parts[i], parameter.ParameterType, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    // Logging the conversion error is optional, but the help text is still tried
                    // and the command does not run.
                    if (GameServer.GlobalLogBadCommandParams)
                        Program.Output(ex.Demystify().ToString());
                    SendHelp(sender, parser);
                    return true;
                }
            }

            try
            {
                // Reflection wraps the method's own exception in TargetInvocationException. Only
                // that case is logged; Parse still returns true because the command was found.
                parser.Method.Invoke(parser.ClassInstance, arguments);
            }
            catch (TargetInvocationException ex)
            {
                Program.Output(ex.InnerException.Demystify().ToString());
            }
            return true;
        }

        private static void SendHelp(Player sender, CommandParser parser)
        {
            // With default messages off, a bad call sends nothing, yet Parse still reports the
            // command as handled.
            if (GameServer.GlobalDefaultCommandMessages)
                NAPI.Chat.SendChatMessageToPlayer(sender, parser.HelpText, true);
        }
    }
}
