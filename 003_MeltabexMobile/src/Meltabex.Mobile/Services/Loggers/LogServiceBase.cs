/*
 * Shared front for loggers. Each level method forwards to the one abstract Write with its level,
 * and the compiler fills in the caller's member name, file path and line number at the call site.
 * Subclasses implement only Write. The level methods filter nothing themselves, so the *Enabled
 * flags and Write must do that against MinimumLogLevel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Meltabex.Mobile.Services.Loggers
{
    public abstract class LogServiceBase : ILogService
    {
        /// <summary>
        /// Starts at Info. Trace and Debug report as disabled until this is lowered.
        /// </summary>
        public LogLevel MinimumLogLevel { get; set; } = LogLevel.Info;

        /// <summary>
        /// Caller-info defaults apply only when Write is called directly. The wrappers pass their
        /// own captured values, so logs name the original caller rather than Trace or Info.
        /// </summary>
        public abstract void Write(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// Compares the enum's underlying values, so levels must be declared in rising severity.
        /// For example, with an Info minimum, Warn passes and Debug does not.
        /// </summary>
        public bool IsLogEnabledForLevel(LogLevel logLevel) => logLevel.IsGreaterThanOrEqualTo(MinimumLogLevel);

        public void Trace(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Trace, message, exception, properties, memberName, filePath, lineNumber);

        public void Debug(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Debug, message, exception, properties, memberName, filePath, lineNumber);

        public void Info(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Info, message, exception, properties, memberName, filePath, lineNumber);

        public void Warn(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Warn, message, exception, properties, memberName, filePath, lineNumber);

        public void Error(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Error, message, exception, properties, memberName, filePath, lineNumber);

        /// <summary>
        /// The message is taken from the exception; a null exception gives a null message.
        /// </summary>
        public void Error(Exception exception, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Error, exception?.Message, exception, properties, memberName, filePath, lineNumber);

        public void Fatal(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => Write(LogLevel.Fatal, message, exception, properties, memberName, filePath, lineNumber);

        /// <summary>
        /// Let callers skip building costly messages when that level would not be written.
        /// </summary>
        public bool TraceEnabled => IsLogEnabledForLevel(LogLevel.Trace);
        public bool DebugEnabled => IsLogEnabledForLevel(LogLevel.Debug);
        public bool InfoEnabled => IsLogEnabledForLevel(LogLevel.Info);
        public bool WarnEnabled => IsLogEnabledForLevel(LogLevel.Warn);
        public bool ErrorEnabled => IsLogEnabledForLevel(LogLevel.Error);
        public bool FatalEnabled => IsLogEnabledForLevel(LogLevel.Fatal);
    }

    public static class LogLevelExtensions
    {
        /// <summary>
        /// A plain comparison of the enum values.
        /// </summary>
        public static bool IsGreaterThanOrEqualTo(this LogLevel level, LogLevel other) => level >= other;
    }
}
