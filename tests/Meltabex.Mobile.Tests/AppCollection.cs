using Xunit;

namespace Meltabex.Mobile.Tests
{
    // The app keeps one session and one main thread per process: its tests run one at a time.
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
