using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Server;
using Xunit;

namespace Bootstrapper.Tests
{
    /// <summary>
    /// The bridge started once through the stand-in host, on its own main thread; every console
    /// line, the bridge's and the host's, is kept for the tests to read.
    /// </summary>
    public sealed class ServerFixture
    {
        public static readonly Host Host = new Host { ExitOnStop = false };
        private static readonly StringBuilder Output = new StringBuilder();
        public static readonly string StartOutput;

        static ServerFixture()
        {
            Console.SetOut(TextWriter.Synchronized(new StringWriter(Output)));
            new Thread(Host.Run) { IsBackground = true }.Start();
            Host.Started.Wait();
            StartOutput = Since(0);
        }

        private static string Since(int mark)
        {
            // The bridge colours some lines; the escapes are left out.
            lock (Output) return Regex.Replace(Output.ToString(mark, Output.Length - mark), "\u001b\\[[0-9;]*m", "");
        }

        private static int Mark()
        {
            lock (Output) return Output.Length;
        }

        /// <summary>
        /// Runs console lines on the main thread and gives back what was printed meanwhile.
        /// </summary>
        public static string Run(params string[] lines)
        {
            var mark = Mark();
            foreach (var line in lines)
                Host.Invoke(() => Host.Execute(line));
            return Since(mark);
        }

        /// <summary>
        /// Connects a player at the console and gives back its id.
        /// </summary>
        public static ushort Connect(string line)
        {
            var output = Run("connect " + line);
            var match = Regex.Match(output, "connected: \\S+ is player (\\d+)");
            Assert.True(match.Success, output);
            return ushort.Parse(match.Groups[1].Value);
        }

        public static ZenveRexAPI.Player Player(ushort id) => Get(() => RAGE.Entities.Players.GetAt(id));

        public static void Do(Action action) => Host.Invoke(action);

        /// <summary>
        /// Runs the action on the main thread and gives back what was printed meanwhile.
        /// </summary>
        public static string Capture(Action action)
        {
            var mark = Mark();
            Host.Invoke(action);
            return Since(mark);
        }

        public static T Get<T>(Func<T> func)
        {
            var result = default(T);
            Host.Invoke(() => result = func());
            return result;
        }

        /// <summary>
        /// Runs a line and waits until the output holds the text, or the time is up.
        /// </summary>
        public static string RunUntil(string line, string text, int milliseconds)
        {
            var mark = Mark();
            Host.Invoke(() => Host.Execute(line));
            var until = Environment.TickCount64 + milliseconds;
            while (!Since(mark).Contains(text) && Environment.TickCount64 < until)
                Thread.Sleep(20);
            return Since(mark);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
