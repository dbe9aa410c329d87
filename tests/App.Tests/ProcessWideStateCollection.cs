using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Tests that read process-wide state (the memory monitor, the shown host activity) run alone, after the others.
    /// </summary>
    [CollectionDefinition("Process-wide state", DisableParallelization = true)]
    public class ProcessWideStateCollection
    {
    }
}
