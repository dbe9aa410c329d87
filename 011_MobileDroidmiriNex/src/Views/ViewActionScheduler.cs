/*
 * Maps an inflate priority to how a view action runs. Exclusive runs it at once on the calling
 * thread unless the token is already cancelled. High, Medium and Low queue it on the UI dispatcher
 * at Highest, Medium and Low priority with the same token. Any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
    public class ViewActionScheduler : IViewActionScheduler
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ViewActionScheduler(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken)
        {
            switch (inflatePriority)
            {
                case InflatePriority.Exclusive:
                    {
                        // Cancellation is checked here only once, before the call; in the queued
                        // cases the token is handed to the dispatcher.
                        if (cancellationToken.IsCanceled)
                            break;

                        // Runs synchronously, so an exception from the action reaches the caller.
                        action();
                        break;
                    }

                case InflatePriority.High:
                    {
                        // High maps to the dispatcher's Highest level.
                        _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Highest, cancellationToken);
                        break;
                    }

                case InflatePriority.Medium:
                    {
                        _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Medium, cancellationToken);
                        break;
                    }

                case InflatePriority.Low:
                    {
                        _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Low, cancellationToken);
                        break;
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
