/*
 * Prints server messages to the console and appends them to log files, and defines an XML-mapped
 * shape for server settings. Every Output overload prints first, as plain, styled or coloured
 * text, and then hands the same line to Log. Log and LogException queue a thread-pool task that
 * takes SWriterLockObject and writes through one of two writers opened once for the process. A Log
 * call that names another file opens that file again for each line instead. GameServer.Logs
 * switches off both long-lived logs but not writes to other files.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Colorful;
using Newtonsoft.Json;
using VelsaRia;
using System.Xml.Serialization;

namespace VelsaRia
{
    /// <summary>
    /// XmlSerializer matches element names case-sensitively, so the XML must use exactly these
    /// names, including the capitalised Password.
    /// </summary>
    public class ServerConfig
    {
        [XmlElement("maxplayers")]
        public int MaxPlayers { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("port")]
        public int Port { get; set; }

        [XmlElement("Password")]
        public string Password { get; set; }
    }


    class Program
    {
        /// <summary>
        /// Both writers' tasks take this one lock, so no two lines are written at the same moment
        /// and lines never interleave inside a file.
        /// </summary>
        internal static object SWriterLockObject = new object();
        /// <summary>
        /// Both log files are opened once, in append mode, when the class is first used, and flush
        /// every line.
        /// FileShare.Read lets other processes read them while the server holds the write handle.
        /// </summary>
        private static FileStream FStream = new FileStream(GameServer.BridgeFolder + "server_logs.txt", FileMode.Append, FileAccess.Write, FileShare.Read, 4096, false);
        private static StreamWriter SWriter = new StreamWriter(FStream) { AutoFlush = true };
        /// <summary>
        /// Same setup for exceptions. If either file cannot be opened, the type initializer throws
        /// and every use of Program afterwards fails with TypeInitializationException.
        /// </summary>
        private static FileStream FStreamEx = new FileStream(GameServer.BridgeFolder + "server_exceptions.txt", FileMode.Append, FileAccess.Write, FileShare.Read, 4096, false);
        private static StreamWriter SWriterEx = new StreamWriter(FStreamEx) { AutoFlush = true };

        /// <summary>
        /// The only overload that catches what Log throws; the others let it propagate after their
        /// console output is already written.
        /// </summary>
        internal static void Output(string str)
        {
            System.Console.WriteLine(str);
            try
            {
                Log(str);
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Prints str in textColor with the text matching target in targetColor through Colorful's
        /// stylesheet, then logs the plain text without any colours.
        /// </summary>
        internal static void Output(string str, System.Drawing.Color textColor, string target, System.Drawing.Color targetColor)
        {
            StyleSheet styleSheet = new StyleSheet(textColor);
            styleSheet.AddStyle(target, targetColor);
            Colorful.Console.WriteLineStyled(str, styleSheet);
            Log(str);
        }
        internal static void Output(string str, System.Drawing.Color textColor, string target, System.Drawing.Color targetColor, string target2, System.Drawing.Color target2Color)
        {
            StyleSheet styleSheet = new StyleSheet(textColor);
            styleSheet.AddStyle(target, targetColor);
            styleSheet.AddStyle(target2, target2Color);
            Colorful.Console.WriteLineStyled(str, styleSheet);
            Log(str);
        }
        /// <summary>
        /// Every entry of target gets the same colour; an empty array leaves the whole line in
        /// textColor.
        /// </summary>
        internal static void Output(string str, System.Drawing.Color textColor, string[] target, System.Drawing.Color targetColor)
        {
            StyleSheet styleSheet = new StyleSheet(textColor);
            foreach (var item in target)
            {
                styleSheet.AddStyle(item, targetColor);
            }
            Colorful.Console.WriteLineStyled(str, styleSheet);
            Log(str);
        }

        /// <summary>
        /// Two arrays, each with its own colour; their styles are added target first, then target2.
        /// </summary>
        internal static void Output(string str, System.Drawing.Color textColor, string[] target, System.Drawing.Color targetColor, string[] target2, System.Drawing.Color target2Color)
        {
            StyleSheet styleSheet = new StyleSheet(textColor);
            foreach (var item in target)
            {
                styleSheet.AddStyle(item, targetColor);
            }
            foreach (var item in target2)
            {
                styleSheet.AddStyle(item, target2Color);
            }
            Colorful.Console.WriteLineStyled(str, styleSheet);
            Log(str);
        }

        /// <summary>
        /// Resetting afterwards keeps later console output from keeping this colour.
        /// </summary>
        internal static void Output(string str, ConsoleColor textColor)
        {
            System.Console.ForegroundColor = textColor;
            System.Console.WriteLine(str);
            System.Console.ResetColor();
            Log(str);
        }

        /// <summary>
        /// Returns at once and the line is written later on the thread pool, so when calls overlap,
        /// lines can reach the file in a different order from the calls.
        /// </summary>
        internal static void LogException(string str)
        {
            if (!GameServer.Logs) return;
            Task.Factory.StartNew(new Action(() => {
                    lock (SWriterLockObject)
                    {
                        FileWriteSyncException(str);
                    }
            }
            )).ConfigureAwait(false);
        }

        /// <summary>
        /// Only the default file is governed by GameServer.Logs and written through the shared
        /// writer. Any other name is appended under GameServer.BridgeFolder by a new stream on each
        /// call.
        /// </summary>
        internal static void Log(string str, string filename = "server_logs.txt")
        {
            if (filename == "server_logs.txt")
            {
                if(!GameServer.Logs) return;
                Task.Factory.StartNew(new Action(() => {
                        lock (SWriterLockObject)
                        {
                            FileWriteSyncDefault(str);
                        }
                }
                )).ConfigureAwait(false);
                return;
            }
            FileWriteAsync(GameServer.BridgeFolder + filename, str);
        }

        internal static string ServerFolder
        {
            get
            {
                // BaseDirectory ends with a separator, so appending two parent steps and
                // normalising gives the folder two levels above the runtime folder.
                return Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + ".." + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar);
            }
        }

        internal static string BridgeFolder
        {
            get
            {
                // Ends with a separator so a file name can be appended to it directly.
                return
                    $"{ServerFolder}dotnet{Path.DirectorySeparatorChar}";
            }
        }

        internal static string RuntimeFolder
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// Contains no await, so it runs synchronously inside the caller's lock. The writer flushes
        /// each line, so it reaches the file at once.
        /// </summary>
        private static async void FileWriteSyncDefault(string message)
        {
            SWriter.WriteLine(message);
        }


        /// <summary>
        /// The same synchronous write, sent to the exception writer; callers must hold
        /// SWriterLockObject.
        /// </summary>
        private static async void FileWriteSyncException(string message)
        {
            SWriterEx.WriteLine(message);
        }

        /// <summary>
        /// Async void leaves the caller no way to observe a failure, so one from opening or writing
        /// the file goes to the exception log instead of ending the process.
        /// </summary>
        private static async void FileWriteAsync(
            string filePath, string message)
        {
            try
            {
                // useAsync opens the stream for asynchronous IO so that WriteLineAsync does not
                // block a thread; the using blocks flush and close the file after each line.
                using (FileStream stream = new FileStream(filePath, FileMode.Append, 
                    FileAccess.Write, FileShare.Read, 4096, useAsync: true))
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    await sw.WriteLineAsync(message).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // LogException does nothing when GameServer.Logs is off, and then such a failure
                // is not recorded anywhere.
                LogException(ex.ToString());
            }
        }
    }
}
