// Stands in for the SDK maker's infrastructure library: the log hub with pluggable sinks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.Common
{
    public class LoggerConfig
    {
        public Logger.LogEntry.Types MinTypeFilter { get; set; }
    }

    public interface ILoggerSink
    {
        void Write(Logger.LogEntry entry);
    }

    public class Logger
    {
        public class LogEntry
        {
            public enum Types { Debug, Info, Warning, Error }

            public Types Type { get; set; }
            public string Message { get; set; }
            public DateTime Time { get; set; }
        }

        public static Logger Instance { get; } = new Logger();

        LoggerConfig config = new LoggerConfig();
        readonly List<ILoggerSink> sinks = new List<ILoggerSink>();

        public Task InitAsync(LoggerConfig config)
        {
            this.config = config;
            return Task.CompletedTask;
        }

        public void AddSink(ILoggerSink sink)
        {
            lock (sinks)
                sinks.Add(sink);
        }

        public void Info(string format, params object[] args)
        {
            Write(LogEntry.Types.Info, args.Length == 0 ? format : string.Format(format, args));
        }

        public void Warning(string message)
        {
            Write(LogEntry.Types.Warning, message);
        }

        void Write(LogEntry.Types type, string message)
        {
            if (type < config.MinTypeFilter)
                return;
            var entry = new LogEntry { Type = type, Message = message, Time = DateTime.Now };
            ILoggerSink[] targets;
            lock (sinks)
                targets = sinks.ToArray();
            foreach (var sink in targets)
                sink.Write(entry);
        }
    }

    /// <summary>
    /// Writes entries at or above its filter to the console; debug entries only when asked to.
    /// </summary>
    public class ConsoleLogger : ILoggerSink
    {
        readonly bool includeDebugOutput;
        LoggerConfig config = new LoggerConfig();

        public ConsoleLogger(bool includeDebugOutput)
        {
            this.includeDebugOutput = includeDebugOutput;
        }

        public Task InitAsync(LoggerConfig config)
        {
            this.config = config;
            return Task.CompletedTask;
        }

        public void Write(Logger.LogEntry entry)
        {
            if (entry.Type < config.MinTypeFilter || (entry.Type == Logger.LogEntry.Types.Debug && !includeDebugOutput))
                return;
            Console.WriteLine("{0:HH:mm:ss.fff} [{1}] {2}", entry.Time, entry.Type, entry.Message);
        }
    }
}
