// Stand-in for the native game server (see README): a console whose lines are simulated players'
// actions, on one main thread that also ticks the bridge.
using System;
using System.Threading;

namespace Server
{
    internal static class Program
    {
        private static void Main()
        {
            var host = new Host();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    host.Post(line);
            }) { IsBackground = true }.Start();
            host.Run();
        }
    }
}
