/*
 * Compiles a resource's scripts with Roslyn and runs them by reflection. Compile parses every
 * script meta.xml lists, builds one in-memory assembly against the platform assemblies and the API
 * assembly, and loads it. It then pairs each file with the Script class declared in it.
 * InvokeMethod is what exports and other callers use to call a script method by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ZenveRexAPI;

namespace VelsaRia
{
    /// <summary>
    /// One script of a resource: the Script class its file declares, compiled with the resource's
    /// other scripts, and the instance that runs it.
    /// </summary>
    internal class ScriptingEngine
    {
        /// <summary>
        /// The resource this engine belongs to, set by Compile.
        /// </summary>
        internal Resources ResourceParent;

        /// <summary>
        /// The script's file name without extension, by which NAPI.Resource.Call, exports and
        /// argument converters name it.
        /// </summary>
        internal string Filename;

        /// <summary>
        /// The one instance of the file's Script class; its ScriptingEngine points back to this
        /// engine.
        /// </summary>
        internal Script CompiledScript;

        /// <summary>
        /// Built on the first compile and shared by all later ones.
        /// </summary>
        private static List<MetadataReference> _references;

        internal object InvokeMethod(string method, object[] args)
        {
            // Null arguments count as a call with none.
            args = args ?? new object[0];
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var type = CompiledScript.GetType();
            // Prefers a method with the same name and argument count. Otherwise it falls back to
            // the name alone, which throws AmbiguousMatchException on an overloaded name.
            var info = type.GetMethods(flags).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)
                       ?? type.GetMethod(method, flags);
            return info.Invoke(CompiledScript, args);
        }

        /// <summary>
        /// Same call, with the return value dropped.
        /// </summary>
        internal void InvokeVoidMethod(string method, object[] args)
        {
            InvokeMethod(method, args);
        }

        /// <summary>
        /// Compiles every script meta.xml lists into one assembly against the bridge, and makes one
        /// engine per script from the Script class declared in its file.
        /// </summary>
        internal static List<ScriptingEngine> Compile(Resources res)
        {
            var folder = "resources" + Path.DirectorySeparatorChar + res.DirectoryName + Path.DirectorySeparatorChar;
            // Each tree keeps its meta.xml path, which later ties a Script class to its file.
            var trees = res.MetaData.Scripts.Select(s => CSharpSyntaxTree.ParseText(File.ReadAllText(folder + s.Path), path: s.Path)).ToList();

            if (_references == null)
                _references = ((string) AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator)
                    .Append(typeof(Script).Assembly.Location).Distinct()
                    .Select(p => (MetadataReference) MetadataReference.CreateFromFile(p)).ToList();

            // The GUID gives each compile a new assembly name, so restarting a resource loads a
            // new assembly alongside the old one.
            var compilation = CSharpCompilation.Create(res.DirectoryName + "." + Guid.NewGuid().ToString("N"), trees, _references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            Assembly assembly;
            using (var stream = new MemoryStream())
            {
                var result = compilation.Emit(stream);
                // Only error diagnostics go into the message, under a "compile errors:" line.
                if (!result.Success)
                    throw new Exception(string.Join(Environment.NewLine, result.Diagnostics
                        .Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()).Prepend("compile errors:")));
                assembly = Assembly.Load(stream.ToArray());
            }

            // Abstract classes are left out, since Activator cannot create them.
            var scripts = assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Script).IsAssignableFrom(t)).ToList();
            var engines = new List<ScriptingEngine>();
            foreach (var tree in trees)
            {
                // A class's file is the syntax tree of its symbol's first location. A file with no
                // Script class gets no engine, and with two classes only the first found is used.
                var type = scripts.FirstOrDefault(t => compilation.GetTypeByMetadataName(t.FullName)?.Locations.First().SourceTree == tree);
                if (type == null)
                    continue;

                var engine = new ScriptingEngine
                {
                    ResourceParent = res,
                    Filename = Path.GetFileNameWithoutExtension(tree.FilePath),
                    CompiledScript = (Script) Activator.CreateInstance(type)
                };
                // Lets the script reach its own engine and resource.
                engine.CompiledScript.ScriptingEngine = engine;
                engines.Add(engine);
            }
            return engines;
        }
    }
}
