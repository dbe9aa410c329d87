/*
 * Relays a request to download the list: RaiseDownloadList raises DownloadListRequired for its
 * subscribers, and the class keeps no state.
 */
using JetBrains.Annotations;
using System;
using Core.Framework.Extension.Extensions;
using Core.Container.Attributes;


namespace Common.Domain.Connection.NewBpa
{
    [PublicAPI]
    [Export(typeof(INewBpaEventSource))]
    public class NewBpaEventSource : INewBpaEventSource
    {
        public event Action DownloadListRequired;

        public void RaiseDownloadList()
        {
            DownloadListRequired.Raise();
        }
    }
}
