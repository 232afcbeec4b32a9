using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Meltabex.Mobile.Tests
{
    // The app keeps its settings and files in its data folder: the tests give it a fresh one.
    static class AppData
    {
        [ModuleInitializer]
        internal static void Isolate()
        {
            var folder = Path.Combine(Path.GetTempPath(), "meltabex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        }
    }
}
