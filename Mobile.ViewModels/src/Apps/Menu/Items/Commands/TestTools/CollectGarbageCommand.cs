using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(typeof(ICollectGarbageCommand))]
    public class CollectGarbageCommand : ICollectGarbageCommand
    {
        public void Execute()
        {
            // Objects freed by finalizers are collected by the second pass.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
