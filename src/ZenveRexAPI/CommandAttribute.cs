using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenveRexAPI
{
    /// <summary>
    /// Marks a script method as a player command; its first parameter is the Player who typed it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
        /// <summary>
        /// Command name with no forward slash; blank means the method name in lower case.
        /// </summary>
        public readonly string CommandString;

        /// <summary>
        /// Sent to the player when the arguments don't fit; blank means a generated USAGE line.
        /// </summary>
        public readonly string CommandHelpText;

        /// <summary>
        /// ACL groups that may run the command; null leaves the command to acl.xml.
        /// </summary>
        public readonly List<string> ACLRequired;

        public CommandAttribute()
        {
        }

        public CommandAttribute(string command)
        {
            CommandString = command.TrimStart('/');
        }

        public CommandAttribute(string command, string helpText, params string[] aclRequired)
        {
            CommandString = command.TrimStart('/');
            CommandHelpText = helpText;
            ACLRequired = aclRequired.Length == 0 ? null : aclRequired.ToList();
        }

        /// <summary>
        /// Should the server combine all non-parsed arguments and feed it into the final argument before parsing?
        /// </summary>
        public bool GreedyArg { get; set; }

        public bool SensitiveInfo { get; set; }

        /// <summary>
        /// Other names for the command, separated by commas.
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Hide command from the HELP console command result
        /// </summary>
        public bool Hide { get; set; }

        public string Description { get; set; }

        public string Group { get; set; }

        /// <summary>
        /// "Method" of this script, or "Script.Method" of another script of the resource, with
        /// the ArgumentConversionDelegate signature.
        /// </summary>
        public string ArgumentConverter { get; set; }
    }

    /// <summary>
    /// What NAPI.Resource tells about a running command.
    /// </summary>
    public struct CommandInfo
    {
        public CommandInfo(string cmd, ParameterInfo[] param, CommandAttribute from)
        {
            Command = cmd;
            Parameters = param.Skip(1).Select(p => p.Name).ToArray();
            HelpText = from.CommandHelpText;
            Alias = from.Alias;
            Description = from.Description;
            Group = from.Group;
            Hide = from.Hide;
        }

        public string Command;
        public string[] Parameters;
        public string HelpText;
        public string Alias;
        public string Description;
        public string Group;
        public bool Hide;
    }
}
