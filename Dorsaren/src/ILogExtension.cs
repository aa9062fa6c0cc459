/*
 * Adds an ILog extension that writes the caller's current call stack at Info level.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using log4net;

namespace Dorsaren
{
    public static class ILogExtension
    {
        public static void LogStackTrace(this ILog log)
        {
            StackTrace trace = new StackTrace();
            log.Info(trace.ToString());
        }
    }
}
