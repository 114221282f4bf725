using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// A running resource: its folder under resources, its meta.xml, one engine per script and its
    /// settings.
    /// </summary>
    internal class Resources
    {
        internal string DirectoryName;
        internal ResourceInfo MetaData;
        internal readonly List<ScriptingEngine> Engines = new List<ScriptingEngine>();
        internal Dictionary<string, CustomSetting> Settings;

        internal static Resources Load(string name)
        {
            var res = new Resources { DirectoryName = name, MetaData = ResourceInfo.Load(name) };
            res.Settings = res.MetaData.Settings.ToDictionary(s => s.Name, s => new CustomSetting
            {
                Value = s.Value,
                DefaultValue = s.DefaultValue,
                Description = s.Description
            });
            res.Engines.AddRange(ScriptingEngine.Compile(res));
            return res;
        }

        /// <summary>
        /// Publishes the functions meta.xml exports under the resource's name in
        /// GameServer.ExportedFunctions.
        /// </summary>
        internal void Export()
        {
            if (!MetaData.Exports.Any())
                return;

            IDictionary<string, object> functions = new ExpandoObject();
            foreach (var export in MetaData.Exports)
            {
                var engine = Engines.First(e => e.Filename == export.Class);
                functions[export.Function] = new ExportedFunction(args => engine.InvokeMethod(export.Function, args));
            }
            ((IDictionary<string, object>) GameServer.ExportedFunctions)[DirectoryName] = functions;
        }
    }

    /// <summary>
    /// An exported function as scripts call it through NAPI.Exported; public, so the runtime binder
    /// of a script may invoke it.
    /// </summary>
    public delegate object ExportedFunction(params object[] args);

    /// <summary>
    /// A meta.xml setting: Value as written, DefaultValue used when it is blank or does not convert,
    /// and once read, the converted value in CastObject.
    /// </summary>
    internal struct CustomSetting
    {
        public string Value;
        public object DefaultValue;
        public string Description;
        public bool HasValue;
        public object CastObject;
    }

    /// <summary>
    /// A resource's meta.xml.
    /// </summary>
    [XmlRoot("meta")]
    public class ResourceInfo
    {
        [XmlElement("info")] public MetaInfo Info;
        [XmlElement("script")] public List<MetaFile> Scripts = new List<MetaFile>();
        [XmlElement("config")] public List<MetaFile> ConfigFiles = new List<MetaFile>();
        [XmlArray("settings"), XmlArrayItem("setting")] public List<MetaSetting> Settings = new List<MetaSetting>();
        [XmlElement("export")] public List<MetaExport> Exports = new List<MetaExport>();

        internal static ResourceInfo Load(string resource)
        {
            using (var stream = File.OpenRead("resources" + Path.DirectorySeparatorChar + resource + Path.DirectorySeparatorChar + "meta.xml"))
                return (ResourceInfo) new XmlSerializer(typeof(ResourceInfo)).Deserialize(stream);
        }
    }

    public class MetaInfo
    {
        [XmlAttribute("name")] public string Name;
        [XmlAttribute("description")] public string Description;
        [XmlAttribute("author")] public string Author;
        [XmlAttribute("version")] public string Version;
        [XmlAttribute("type")] public ResourceType Type;
        [XmlAttribute("gamemodes")] public string Gamemodes;
    }

    public class MetaFile
    {
        [XmlAttribute("src")] public string Path;
    }

    public class MetaSetting
    {
        [XmlAttribute("name")] public string Name;
        [XmlAttribute("value")] public string Value;
        [XmlAttribute("default")] public string DefaultValue;
        [XmlAttribute("description")] public string Description;
    }

    public class MetaExport
    {
        [XmlAttribute("class")] public string Class;
        [XmlAttribute("function")] public string Function;
    }
}
