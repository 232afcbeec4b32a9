using System;
using System.IO;
using System.Runtime.CompilerServices;

// The app is one per process (its Application, main thread and screen): the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Meltabex.Mobile.Tests
{
    // The app keeps its settings and files in its data folder: the tests give it a fresh one.
    static class AppData
    {
        /// <summary>
        /// Runs when the assembly loads, before any test, so the app's first start already uses the
        /// fresh folder.
        /// </summary>
        [ModuleInitializer]
        internal static void Isolate()
        {
            // A new folder per process, so one run never sees settings or files left by another.
            var folder = Path.Combine(Path.GetTempPath(), "meltabex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        }
    }
}
