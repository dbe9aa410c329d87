/*
 * Holds the three copying events and raises each one with the follower id, plus the deposit when
 * copying starts. CopyingManagementService calls the Raise methods only after the server confirms
 * an operation, so subscribers hear only about successful starts, stops and restarts.
 */
using System;

using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    [Export("Copy", typeof(ICopyingManagementEventSource))]
    public class CopyingManagementEventSource : ICopyingManagementEventSource
    {
        /// <summary>
        /// Arguments are the new strategy follower id and the deposit that was sent with the start
        /// request.
        /// </summary>
        public event Action<long, decimal> CopyingStarted;

        public event Action<long> CopyingStopped;

        public event Action<long> CopyingRestarted;

        public void RaiseCopyingStarted(long followerId, decimal deposit)
        {
            CopyingStarted.Raise(followerId, deposit);
        }

        public void RaiseCopyingStopped(long followerId)
        {
            CopyingStopped.Raise(followerId);
        }

        public void RaiseCopyingRestarted(long followerId)
        {
            CopyingRestarted.Raise(followerId);
        }
    }
}
