/*
 * Logging contract with one general Write entry, shortcuts for each level from Trace to Fatal, and
 * checks for whether a level is on. Each method takes an optional exception and property
 * dictionary. The last three parameters carry caller attributes, so the compiler fills in the
 * calling member, source file path and line number unless the caller passes them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Meltabex.Mobile.Services;

namespace Meltabex.Mobile
{
    public interface ILogService
    {
        /// <summary>
        /// Takes the level as an argument. Exception and properties have no defaults here, so
        /// callers pass null to leave them out.
        /// </summary>
        void Write(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        bool IsLogEnabledForLevel(LogLevel logLevel);

        void Trace(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Debug(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Info(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Warn(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Error(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// Logs an exception without a separate message text.
        /// </summary>
        void Error(Exception exception, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Fatal(string message, Exception exception = null, IDictionary<string, object> properties = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        /// <summary>
        /// Flags for each level that a caller can test before it builds a message or a properties
        /// dictionary.
        /// </summary>
        bool TraceEnabled { get; }
        bool DebugEnabled { get; }
        bool InfoEnabled { get; }
        bool WarnEnabled { get; }
        bool ErrorEnabled { get; }
        bool FatalEnabled { get; }
    }
}
