using System;
using System.Diagnostics;
using Ixsato.Licence.Common;

namespace RevitTools.Common
{
    /// <summary>
    /// The program's services the tools share: the log of what they did.
    /// </summary>
    public static class Service
    {
        public static Logger Logger { get; } = new Logger();
    }

    /// <summary>
    /// Writes the tools' messages to the trace listeners, with their level.
    /// </summary>
    public class Logger
    {
        public void WriteToTextBox(LogLevel level, string format, params object[] args)
        {
            Trace.WriteLine($"{DateTime.Now:s} {level}: {string.Format(format, args)}");
        }
    }
}

namespace Ixsato.Licence.Common
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
