/*
 * Exposes resource management to scripts: calling another script, reading resource metadata,
 * commands and settings, loading config files, and starting or stopping resources. A resource is
 * known by its directory name under "resources". Existence checks look on disk, while commands and
 * settings come only from resources listed in GameServer.RunningResources. Script-bound methods
 * find the caller's resource through scriptEngine.ScriptingEngine.ResourceParent. Settings are
 * converted to the requested type on first read, and the result is cached in the setting itself
 * for later reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ZenveRexAPI;
using VelsaRia;

namespace ZenveRexMethods
{
    public class Resource : Clean, IResource
    {
        public object Call(Script scriptEngine, string className, string methodName, params object[] arguments)
        {
            // Only engines of the caller's own resource are searched, and the first one whose
            // Filename equals className is used. If none matches, an error is printed and null is
            // returned rather than thrown.
            var engine = scriptEngine.ScriptingEngine.ResourceParent.Engines.FirstOrDefault(en => en.Filename == className);
            if (engine != null)
            {
                return engine.InvokeMethod(methodName, arguments);
            }
            Program.Output("ERROR: call() - No class named '" + className + "' was found.");
            return null;
        }

        public string GetResourceFolder(Script scriptEngine)
        {
            var parent = scriptEngine.ScriptingEngine.ResourceParent;
            // The path is GameServer.BridgeFolder plus "resources" plus the resource's directory
            // name, made absolute. The other file checks in this class use a "resources" path
            // relative to the working directory instead.
            return Path.GetFullPath(GameServer.BridgeFolder + "resources" + Path.DirectorySeparatorChar + parent.DirectoryName);
        }

        public string GetResourceName(string resource)
        {
            // A resource that does not exist on disk gives null without asking the server. A
            // missing info record also gives null through the null-conditional chain.
            return !DoesResourceExist(resource) ? null : GameServer.ServerInstance.GetResourceInfo(resource)?.Info?.Name;
        }

        public string GetResourceDescription(string resource)
        {
            return !DoesResourceExist(resource) ? null : GameServer.ServerInstance.GetResourceInfo(resource)?.Info?.Description;
        }

        public string GetResourceAuthor(string resource)
        {
            return !DoesResourceExist(resource) ? null : GameServer.ServerInstance.GetResourceInfo(resource)?.Info?.Author;
        }

        public string GetResourceVersion(string resource)
        {
            return !DoesResourceExist(resource) ? null : GameServer.ServerInstance.GetResourceInfo(resource)?.Info?.Version;
        }

        public ResourceType GetResourceType(string resource)
        {
            // ResourceType.script is returned both for a resource that does not exist and for one
            // with no info record, so callers cannot tell these apart from a real script resource.
            return !DoesResourceExist(resource) ? ResourceType.script : GameServer.ServerInstance.GetResourceInfo(resource)?.Info?.Type ?? ResourceType.script;
        }

        public string[] GetResourceCommands(string resource)
        {
            // A stopped resource gives an empty array, not null, even if it exists on disk.
            return !IsResourceRunning(resource) ? new string[0] : GameServer.CommandHandler.GetResourceCommands(resource);
        }

        public CommandInfo[] GetResourceCommandInfos(string resource)
        {
            return !IsResourceRunning(resource) ? new CommandInfo[0] : GameServer.CommandHandler.GetResourceCommandInfos(resource);
        }

        public CommandInfo GetResourceCommandInfo(string resource, string command)
        {
            // A stopped resource gives default(CommandInfo), and the command name is not looked
            // at.
            return !IsResourceRunning(resource) ? default(CommandInfo) : GameServer.CommandHandler.GetCommandInfo(resource, command);
        }

        public string[] GetMapGamemodes(string resource)
        {
            // The results differ: null means the resource does not exist, and an empty array means
            // it exists but is not a map or lists no gamemodes.
            if (!DoesResourceExist(resource))
                return null;

            var info = GameServer.ServerInstance.GetResourceInfo(resource)?.Info;
            if (info == null || info.Type != ResourceType.map)
                return new string[0];

            // Gamemodes are split on commas and trimmed, so "race, dm" yields "race" and "dm".
            return string.IsNullOrEmpty(info.Gamemodes) ? new string[0] : info.Gamemodes.Split(',').Select(g => g.Trim()).ToArray();
        }

        public string GetCurrentGamemode()
        {
            // This is the directory name of the first running resource whose type is gamemode, or
            // null if no gamemode is running.
            return GameServer.RunningResources.FirstOrDefault(res => res.MetaData.Info.Type == ResourceType.gamemode)?.DirectoryName;
        }

        public IEnumerable<string> GetMapsForGamemode(string gamemode)
        {
            var resources = GetAllResources();
            // Each resource found on disk is checked through GetMapGamemodes. Non-map resources
            // give an empty array and so never match. The match is exact and case-sensitive after
            // trimming, so "dm" matches the entry from "race, dm".
            return resources.Where(resource => GetMapGamemodes(resource).Contains(gamemode));
        }

        public bool HasSetting(Script scriptEngine, string settingName)
        {
            var engine = scriptEngine.ScriptingEngine;

            return engine.ResourceParent.Settings != null && engine.ResourceParent.Settings.ContainsKey(settingName);
        }

        /// <summary>
        /// A setting that is missing, or a resource with no settings, gives default(T).
        /// </summary>
        public T GetSetting<T>(Script scriptEngine, string settingName)
        {
            var engine = scriptEngine.ScriptingEngine;
            if (engine.ResourceParent.Settings == null || !engine.ResourceParent.Settings.ContainsKey(settingName))
                return default(T);

            CustomSetting setting = engine.ResourceParent.Settings[settingName];
            T value;

            // On the first read the string Value is converted to T with the invariant culture, and
            // the result is cached in CastObject. A blank Value is replaced by DefaultValue first.
            // For example, Value "42" read as int gives 42. Value "abc" read as int throws
            // FormatException, so DefaultValue is converted instead.
            if (!setting.HasValue)
            {
                if (string.IsNullOrWhiteSpace(setting.Value))
                    setting.Value = (string)setting.DefaultValue;

                try
                {
                    value = (T)Convert.ChangeType(setting.Value, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    value = (T)Convert.ChangeType(setting.DefaultValue, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    value = (T)Convert.ChangeType(setting.DefaultValue, typeof(T), CultureInfo.InvariantCulture);
                }

                setting.CastObject = value;
                setting.HasValue = true;
                // The changed setting is written back into the dictionary, so later reads find
                // HasValue set and skip the conversion.
                engine.ResourceParent.Settings[settingName] = setting;
            }
            else
            {
                // After the first read, the cached object is cast straight to T with no
                // conversion.
                value = (T) setting.CastObject;
            }

            return value;
        }

        public void SetSetting(Script scriptEngine, string settingName, object value)
        {
            var engine = scriptEngine.ScriptingEngine;
            if (engine.ResourceParent.Settings == null || !engine.ResourceParent.Settings.ContainsKey(settingName))
                return;

            var setting = engine.ResourceParent.Settings[settingName];
            // The value is cached as given and Value is left unchanged. Later GetSetting calls
            // return this object cast to T. Names that are not declared are ignored without error.
            setting.CastObject = value;
            setting.HasValue = true;

            engine.ResourceParent.Settings[settingName] = setting;
        }

        public bool HasResourceSetting(string resource, string settingName)
        {
            // Only running resources are searched, so a stopped resource reports no settings.
            var res = GameServer.RunningResources.FirstOrDefault(r => r.DirectoryName == resource);
            if (res?.Settings == null)
                return false;

            return res.Settings != null && res.Settings.ContainsKey(settingName);
        }

        /// <summary>
        /// This works like GetSetting, but for any running resource, found by its directory name.
        /// </summary>
        public T GetResourceSetting<T>(string resource, string setting)
        {
            var res = GameServer.RunningResources.FirstOrDefault(r => r.DirectoryName == resource);
            if (res?.Settings == null)
                return default(T);

            if (res.Settings == null || !res.Settings.ContainsKey(setting))
                return default(T);

            CustomSetting customSetting = res.Settings[setting];
            T value;

            if (!customSetting.HasValue)
            {
                if (string.IsNullOrWhiteSpace(customSetting.Value))
                    customSetting.Value = (string)customSetting.DefaultValue;

                try
                {
                    value = (T)Convert.ChangeType(customSetting.Value, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    value = (T)Convert.ChangeType(customSetting.DefaultValue, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    value = (T)Convert.ChangeType(customSetting.DefaultValue, typeof(T), CultureInfo.InvariantCulture);
                }

                customSetting.CastObject = value;
                customSetting.HasValue = true;
                res.Settings[setting] = customSetting;
            }
            else
            {
                value = (T)customSetting.CastObject;
            }

            return value;
        }

        public void SetResourceSetting(string resource, string setting, object value)
        {
            var res = GameServer.RunningResources.FirstOrDefault(r => r.DirectoryName == resource);
            if (res?.Settings == null || !res.Settings.ContainsKey(setting))
                return;

            var customSetting = res.Settings[setting];
            customSetting.CastObject = value;
            customSetting.HasValue = true;
            res.Settings[setting] = customSetting;
        }

        public string[] GetResourceSettings(string resource)
        {
            var res = GameServer.RunningResources.FirstOrDefault(r => r.DirectoryName == resource);

            // This gives the declared setting names, or an empty array if the resource is not
            // running or has no settings.
            return res?.Settings?.Select(r => r.Key).ToArray() ?? new string[0];
        }

        public string GetResourceSettingDescription(string resource, string setting)
        {
            var res = GameServer.RunningResources.FirstOrDefault(r => r.DirectoryName == resource);
            if (res?.Settings == null)
                return null;

            return res.Settings.ContainsKey(setting) ? res.Settings[setting].Description : null;
        }

        public bool DoesConfigExist(Script scriptEngine, string configName)
        {
            ScriptingEngine resScript = scriptEngine.ScriptingEngine;
            // A config counts only if its path is listed in the resource's metadata with exactly
            // this string.
            return resScript.ResourceParent.MetaData.ConfigFiles != null && resScript.ResourceParent.MetaData.ConfigFiles.Any(cfg => cfg.Path == configName);
        }

        public XmlGroup LoadConfig(Script scriptEngine, string configName)
        {
            ScriptingEngine resScript = scriptEngine.ScriptingEngine;
            // Null is returned unless the config is declared in the metadata and the file also
            // exists at resources/<directory>/<configName>, relative to the working directory.
            if (!DoesConfigExist(scriptEngine, configName) ||
                !File.Exists("resources" + Path.DirectorySeparatorChar + resScript.ResourceParent.DirectoryName + Path.DirectorySeparatorChar + configName))
                return null;

            XmlGroup group = new XmlGroup();
            group.Load("resources" + Path.DirectorySeparatorChar + resScript.ResourceParent.DirectoryName + Path.DirectorySeparatorChar + configName);
            return group;
        }

        /// <summary>
        /// This method loads an XML file from 
        /// the current resource tree to use as config.
        /// </summary>
        /// <param name="path">The file path.</param>
        public XmlGroup LoadXml(string path)
        {
            // Unlike LoadConfig, a missing file throws FileNotFoundException instead of returning
            // null. The path is used as given.
            if (!System.IO.File.Exists(path))
                throw new FileNotFoundException("File not found!");

            XmlGroup group = new XmlGroup();
            group.Load(path);
            return group;
        }

        public bool StartResource(string resourceName)
        {
            return GameServer.ServerInstance.StartResource(resourceName, null);
        }

        public bool StopResource(string name)
        {
            return GameServer.ServerInstance.StopResource(name, null);
        }

        public bool IsResourceRunning(string resource)
        {
            // The match is exact on the directory name.
            return GameServer.RunningResources.Any(r => r.DirectoryName == resource);
        }

        public bool DoesResourceExist(string resource)
        {
            // Any name containing ".." is reported as not existing, so a relative path cannot
            // reach outside the resources directory. Otherwise the directory resources/<name> must
            // exist.
            return !resource.Contains("..") && Directory.Exists("resources" + Path.DirectorySeparatorChar + resource);
        }

        public string[] GetRunningResources()
        {
            return GameServer.RunningResources.Select(r => r.DirectoryName).ToArray();
        }

        public string[] GetAllResources()
        {
            // Only subdirectories of "resources" that contain a meta.xml file are listed, and they
            // are returned as bare directory names.
            return Directory.GetDirectories("resources").Where(s => File.Exists(s + "/meta.xml")).Select(Path.GetFileName).ToArray();
        }

        public string GetThisResource(Script scriptEngine)
        {
            ScriptingEngine resScript = scriptEngine.ScriptingEngine;
            return resScript.ResourceParent.DirectoryName;
        }
    }
}
