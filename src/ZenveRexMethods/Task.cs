/*
 * Runs an action through TaskMngr after an optional delay, which defaults to zero.
 */
using System;
using ZenveRexAPI;
using VelsaRia;

namespace ZenveRexMethods
{
    public class Task : Clean
    {
        public void Run(Action task, long delayTime = 0L)
        {
            TaskMngr.Run(task, delayTime);
        }
    }
}
