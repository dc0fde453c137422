using System;
using System.Diagnostics;
using System.Reflection;

namespace RevitTools.Common
{
    /// <summary>
    /// Writes what the commands report to the trace listeners.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// An entry is the local time plus the method's full name. A method without a declaring
        /// type prints with a leading dot.
        /// </summary>
        public static void Message(MethodBase method)
        {
            Trace.WriteLine($"{DateTime.Now:s} {method.DeclaringType?.FullName}.{method.Name}");
        }

        public static void LogException(Exception exception, MethodBase method)
        {
            Trace.WriteLine($"{DateTime.Now:s} {method.DeclaringType?.FullName}.{method.Name}: {exception}");
        }

        public static void Finish(Exception exception, string message)
        {
            Trace.WriteLine($"{DateTime.Now:s} {message}: {exception}");
        }
    }
}
