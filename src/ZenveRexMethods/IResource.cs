/*
 * Declares queries on server resources and control over them: listing, existence and running
 * checks, metadata, commands, settings, gamemodes and maps, XML loading, and starting or stopping.
 * Members come in two forms: those keyed by a resource name string, and those that take the
 * calling Script instead of a name.
 */
using System.Collections.Generic;
using ZenveRexAPI;
using System.Collections;
using VelsaRia;

namespace ZenveRexMethods
{
    public interface IResource
    {
        /// <summary>
        /// Returns object, so a caller must cast the result; arguments go in as a params array.
        /// </summary>
        object Call(Script scriptEngine, string className, string methodName, params object[] arguments);

        bool DoesConfigExist(Script scriptEngine, string configName);

        bool DoesResourceExist(string resource);

        string[] GetAllResources();

        string GetCurrentGamemode();

        string[] GetMapGamemodes(string resource);

        /// <summary>
        /// Returns IEnumerable&lt;string&gt;, where the other listings here return string[].
        /// </summary>
        IEnumerable<string> GetMapsForGamemode(string gamemode);

        string GetResourceAuthor(string resource);

        CommandInfo GetResourceCommandInfo(string resource, string command);

        CommandInfo[] GetResourceCommandInfos(string resource);

        string[] GetResourceCommands(string resource);

        string GetResourceDescription(string resource);

        string GetResourceFolder(Script scriptEngine);

        string GetResourceName(string resource);

        /// <summary>
        /// Generic: the caller chooses T for the returned value, while SetResourceSetting takes the
        /// value as plain object.
        /// </summary>
        T GetResourceSetting<T>(string resource, string setting);

        string GetResourceSettingDescription(string resource, string setting);

        string[] GetResourceSettings(string resource);

        ResourceType GetResourceType(string resource);

        string GetResourceVersion(string resource);

        string[] GetRunningResources();

        T GetSetting<T>(Script scriptEngine, string settingName);

        string GetThisResource(Script scriptEngine);

        bool HasResourceSetting(string resource, string settingName);

        bool HasSetting(Script scriptEngine, string settingName);

        bool IsResourceRunning(string resource);

        XmlGroup LoadXml(string path);

        void SetResourceSetting(string resource, string setting, object value);

        void SetSetting(Script scriptEngine, string settingName, object value);

        /// <summary>
        /// StartResource and StopResource both report their outcome as a bool.
        /// </summary>
        bool StartResource(string resourceName);

        bool StopResource(string name);
    }
}
