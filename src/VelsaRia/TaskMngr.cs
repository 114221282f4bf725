using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace VelsaRia
{
    /// <summary>
    /// Work queued from any thread and run on the main thread by Pulse, on the first tick after its
    /// delay.
    /// </summary>
    internal static class TaskMngr
    {
        private static readonly List<Tuple<long, Action>> Tasks = new List<Tuple<long, Action>>();

        internal static void Run(Action task, long delayTime)
        {
            lock (Tasks)
                Tasks.Add(new Tuple<long, Action>(Environment.TickCount64 + delayTime, task));
        }

        internal static void Pulse()
        {
            var now = Environment.TickCount64;
            List<Tuple<long, Action>> due;
            lock (Tasks)
            {
                due = Tasks.FindAll(t => t.Item1 <= now);
                Tasks.RemoveAll(t => t.Item1 <= now);
            }

            foreach (var task in due)
                try
                {
                    task.Item2();
                }
                catch (Exception ex)
                {
                    Program.Output(ex.Demystify().ToString());
                }
        }
    }
}
