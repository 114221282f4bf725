/*
 * Scans every script engine of a resource for methods marked with CommandAttribute and turns each
 * into a CommandParser entry keyed by command name and by alias. CommandCollection's constructor
 * does all the work: it reads the attribute, builds help text from the method's parameters, counts
 * optional arguments and binds an optional argument-conversion delegate found by name. Each parser
 * keeps the engine, the compiled script instance and the MethodInfo, so a caller can invoke the
 * method later through reflection. When names clash inside one resource, the first registration is
 * kept and a warning is printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// Basically made for single-engine support, so it's easy to switch
    /// scripting engines up if the script requires that, or simply create a
    /// new engine per resource, per file, for better language
    /// interoperability
    /// </summary>
    internal class CommandParser
    {
        /// <summary>
        /// Lookup key in ResourceCommands. It is the attribute's CommandString, or the method name
        /// in lower case when that string is blank.
        /// </summary>
        public string Command;
        public string[] Aliases;
        public ScriptingEngine Engine;
        public object ClassInstance;
        public MethodInfo Method;
        public ParameterInfo[] Parameters;
        public ArgumentConversionDelegate CustomArgumentParser;
        public CommandInfo PublicInfo;
        /// <summary>
        /// Help line shown for the command. It is Usage when the attribute supplies one; otherwise
        /// CommandCollection generates it from the parameter list.
        /// </summary>
        public string HelpText;
        public string Usage;
        public bool Sensitive;
        public bool Hide;
        public string Description;
        public string Group;
        /// <summary>
        /// Number of optional parameters after the first one. The first parameter is never counted.
        /// </summary>
        public int OptionalArguments;
        public bool Greedy;
        public List<string> ACLRequired;
    }

    /// <summary>
    /// Built once per resource. ResourceCommands maps every command name and alias of the resource
    /// to a shared CommandParser, so an alias and its command point at the same object.
    /// </summary>
    internal class CommandCollection
    {
        public Resources Resource;

        public Dictionary<string, CommandParser> ResourceCommands
            = new Dictionary<string, CommandParser>();

        public CommandCollection(Resources res)
        {
            Resource = res;

            var dir = "";
            var commandCount = 0;

            foreach (var engine in res.Engines)
            {
                dir = engine.ResourceParent.DirectoryName;

                // Instance, static, public and non-public methods of the compiled script's runtime
                // type are all candidates. Only the presence of CommandAttribute selects them.
                var methods = engine.CompiledScript.GetType()
                                       .GetMethods(BindingFlags.Instance
                                                   | BindingFlags.Static | BindingFlags.Public
                                                   | BindingFlags.NonPublic).Where(m => m.CustomAttributes.Any(att => att.AttributeType == typeof(CommandAttribute))).ToList();

                if (methods.Any())
                    Program.Output(string.Format("{0}: loading commands.. found {1} command(s)", dir, methods.Count), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);
                

                foreach (var method in methods)
                {
                    ++commandCount;

                    var comAttr = method.GetCustomAttribute<CommandAttribute>();
                    var methodParams = method.GetParameters();
                    var parser = new CommandParser
                    {
                        Command = string.IsNullOrWhiteSpace(comAttr.CommandString)
                            ? method.Name.ToLower()
                            : comAttr.CommandString,
                        Greedy = comAttr.GreedyArg,
                        Engine = engine,
                        ClassInstance = engine.CompiledScript,
                        Parameters = methodParams,
                        Method = method,
                        Sensitive = comAttr.SensitiveInfo,
                        ACLRequired = comAttr.ACLRequired,
                        Usage = comAttr.CommandHelpText,
                        Hide = comAttr.Hide,
                        Description = comAttr.Description,
                        Group = comAttr.Group
                    };

                    if (!string.IsNullOrEmpty(parser.Usage))
                    {
                        parser.HelpText = parser.Usage;
                    }
                    else if (parser.Parameters.Length > 1)
                    {
                        int paramCounter = 0;
                        // The first parameter is left out. Aggregate appends "]" only on its first
                        // call, which closes the first name, and wraps each later name in its own
                        // brackets. With a single name Aggregate never calls the lambda, so the
                        // trailing check adds the "]". Example: parameters (p, target, optional
                        // amount) give "USAGE: /cmd [target] [amount?]", and (p, target) gives
                        // "USAGE: /cmd [target]".
                        parser.HelpText = "USAGE: /" + parser.Command + " [" + parser.Parameters.Skip(1)
                                              .Select(param => param.IsOptional ? param.Name + "?" : param.Name)
                                              .Aggregate(
                                                  (prev, next) =>
                                                      prev + (paramCounter++ == 0 ? "]" : "") + " [" + next + "]")
                                          + (parser.Parameters.Length == 2 ? "]" : "");
                    }
                    else
                    {
                        // Zero or one parameter, so there are no argument placeholders.
                        parser.HelpText = "USAGE: /" + parser.Command;
                    }
                    parser.OptionalArguments = parser.Parameters.Skip(1).Count(p => p.IsOptional);

                    parser.PublicInfo = new CommandInfo(parser.Command, methodParams, comAttr);
                    if (!string.IsNullOrEmpty(comAttr.ArgumentConverter))
                    {
                        var target = engine.CompiledScript;
                        // Text before the first dot names an engine by Filename, and the text after
                        // the last dot the method. If no engine matches, the command's own script
                        // stays the target.
                        if (comAttr.ArgumentConverter.IndexOf('.') != -1)
                        {
                            var spl = comAttr.ArgumentConverter.Split('.');
                            var eng = Resource.Engines.FirstOrDefault(r => r.Filename == spl[0]);
                            if (eng != null)
                                target = eng.CompiledScript;
                        }
                        // Only the text after the last dot names the method. GetMethod(string)
                        // looks up public methods on the target's runtime type, and the delegate
                        // is bound to that target instance.
                        parser.CustomArgumentParser = (ArgumentConversionDelegate)Delegate.CreateDelegate(
                            typeof(ArgumentConversionDelegate), target,
                            target.GetType()
                                  .GetMethod(comAttr.ArgumentConverter.Split('.').Last())
                        );
                    }
                    if (!string.IsNullOrEmpty(comAttr.Alias))
                    {
                        // Aliases are split on commas without trimming, so any spaces stay part of
                        // the alias key. They are registered before the command's own name. An
                        // alias equal to the command name therefore takes the slot first, and the
                        // name itself is then reported as already existing.
                        parser.Aliases = comAttr.Alias.Split(',');

                        foreach (var alias in parser.Aliases)
                        {
                            if (ResourceCommands.ContainsKey(alias))
                                Program.Output(string.Format("{0}: command '{1}' already exists!", dir, alias), System.Drawing.Color.Yellow, dir + ":", System.Drawing.Color.CadetBlue);
                            else
                                ResourceCommands.Add(alias, parser);
                        }
                    }
                    // A name already taken by an earlier command or alias is reported and skipped,
                    // and the earlier entry stays.
                    if (ResourceCommands.ContainsKey(parser.Command))
                        Program.Output(string.Format("{0}: command '{1}' already exists!", dir, parser.Command), System.Drawing.Color.Yellow, dir + ":", System.Drawing.Color.CadetBlue);
                    else
                        ResourceCommands.Add(parser.Command, parser);
                }
            }

            // commandCount counts every attributed method, including names rejected as duplicates. dir
            // holds the last engine's directory.
            if (ResourceCommands.Any()) Program.Output(string.Format("{0}: loaded {1} commands(s)", dir, commandCount), System.Drawing.Color.Gray, dir + ":", System.Drawing.Color.CadetBlue);
        }
    }
}
