/*
 * Appends formatted log lines to log.txt through FileService. It skips writing while a debugger is
 * attached or when the level is below MinimumLogLevel. A per-instance lock object serializes
 * writers, and failures while writing are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Meltabex.Mobile.Services.Loggers
{
    public class FileLogService : LogServiceBase
    {
        private readonly object fileLock = new object();
        private const string FileName = "log.txt";

        public override void Write(
            LogLevel logLevel,
            string message,
            Exception exception,
            IDictionary<string, object> properties, // Not applicable
            [CallerMemberName] string memberName = null,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            if (Debugger.IsAttached) return;

            if (!logLevel.IsGreaterThanOrEqualTo(MinimumLogLevel)) return;    // Do not log if this message's level is less than the minimum.

            var exceptionText = exception != null ? exception.ToString() : string.Empty;
            // Each call writes one line: UTC time in invariant-culture format, the level name, the
            // message, the caller's member, file and line, then the exception text. The exception
            // text is empty when there is no exception, and the line ends with the platform
            // newline. Properties are not written.
            var logLine =
                $"{DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)} Log {logLevel:G} - {message} member:{memberName} file:{filePath} line:{lineNumber.ToString(CultureInfo.InvariantCulture)} exception:{exceptionText}{Environment.NewLine}";

            lock (fileLock)
            {
                try
                {
                    var fileService = new FileService();
                    fileService.AppendTextAsync(FileName, logLine);
                }
                catch (Exception ex)
                {
                    // The exception is dropped; only a note goes to the debugger log, at level 3
                    // under the "FileLog" category.
                    Debugger.Log(3, "FileLog", "Fileog: Unable to write to file.");
                }
            }
        }
    }
}
