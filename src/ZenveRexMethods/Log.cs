/*
 * Writes an exception text to the log, framed by a rule stamped with the local DateTime.Now above
 * it and a closing rule below it, each on its own line.
 */
using System;
using static VelsaRia.Program;

namespace ZenveRexMethods
{
    public class Log
    {
        public void Exception(string exceptionText)
        {
            LogException($"{Environment.NewLine}" + 
                         $"==================[{DateTime.Now}]==================" + 
                         $"{Environment.NewLine}{exceptionText}{Environment.NewLine}" +
                         $"=========================================================");
        }
    }
}
