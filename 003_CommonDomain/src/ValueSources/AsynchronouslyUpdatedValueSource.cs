/*
 * Value source whose value is recomputed asynchronously and published on the UI thread. A subclass
 * calls RequestUpdate whenever its inputs change, and supplies UpdateValueAsync to compute the new
 * value. Requests are coalesced: at most one update loop runs at a time through the singular
 * operation, and requests that arrive while it runs are served by one more pass of that loop
 * instead of a second operation.
 */
using System;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public abstract class AsynchronouslyUpdatedValueSource<TValue> : AbstractValueSource<TValue>, IDisposable
    {
        private readonly ISingularAsyncOperation _updateOperation;
        private bool _started;
        private bool _updateRequested;
        /// <summary>
        /// Holds the last completed result; it is default(TValue) until the first pass finishes.
        /// </summary>
        private TValue _value;

        protected AsynchronouslyUpdatedValueSource(ISingularAsyncOperationFactory singularAsyncOperationFactory) : base(ThreadKind.Ui)
        {
            _updateOperation = singularAsyncOperationFactory.Create(x => UpdateValueWhileRequestedAsync(x));
        }

        public override TValue Value => _value;

        protected abstract Task<TValue> UpdateValueAsync(IPublicCancellationToken cancellationToken);

        /// <summary>
        /// If a loop is already running, only the flag is set and the running loop makes another
        /// pass; otherwise the singular operation is started.
        /// </summary>
        protected void RequestUpdate()
        {
            _updateRequested = true;

            if (_started)
            {
                return;
            }

            _updateOperation.Start();
        }

        private async Task UpdateValueWhileRequestedAsync(IPublicCancellationToken cancellationToken)
        {
            _started = true;

            try
            {
                // Cancellation is only checked between passes; a pass already awaiting
                // UpdateValueAsync relies on that method honouring the token.
                while (_updateRequested && !cancellationToken.IsCanceled)
                {
                    // The flag is cleared before the await, so a request made during it sets the
                    // flag again. For example, three requests during one pass lead to exactly one
                    // more pass.
                    _updateRequested = false;

                    _value = await UpdateValueAsync(cancellationToken);
                    Invalidate();
                }
            }
            finally
            {
                // Runs on normal exit, cancellation or exception, so a later RequestUpdate can
                // start a new operation.
                _started = false;
            }
        }

        public virtual void Dispose()
        {
            _updateOperation.Dispose();
        }
    }
}
