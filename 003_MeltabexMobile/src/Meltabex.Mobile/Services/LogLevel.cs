/*
 * Levels from All (0) to None (64); from Trace up, each value doubles the one before.
 */
namespace Meltabex.Mobile.Services
{
    public enum LogLevel
    {
        All = 0,
        Trace = 1,
        Debug = 2,
        Info = 4,
        Warn = 8,
        Error = 16,
        Fatal = 32,
        None = 64
    }
}
