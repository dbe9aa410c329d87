namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    /// <summary>
    /// Test tool: runs a full garbage collection (memory measurements of UI tests start from it).
    /// </summary>
    public interface ICollectGarbageCommand
    {
        void Execute();
    }
}
