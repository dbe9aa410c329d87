/*
 * Holds a request's success flag, response and error, and makes callers check Succeed before
 * reading the other two. Every access, including construction, asserts the main thread.
 */
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using System;


namespace Common.Domain.Connection.Tasks
{
    [PublicAPI]
    public class RequestResult<TResponse>
    {
        private Error _error;
        private TResponse _response;
        private bool _succeed;
        /// <summary>
        /// Set on the first read of Succeed and never cleared, so one check unlocks Response and
        /// Error for the life of the instance.
        /// </summary>
        private bool _succeedWasAccessed;

        public RequestResult(bool succeed, [CanBeNull] TResponse response, [CanBeNull] Error error)
        {
            ThreadAssert.IsMain();
            _succeed = succeed;
            _response = response;
            _error = error;
        }

        public bool Succeed
        {
            get
            {
                ThreadAssert.IsMain();
                _succeedWasAccessed = true;
                return _succeed;
            }
            private set => _succeed = value;
        }

        [CanBeNull]
        public TResponse Response
        {
            get
            {
                ThrowExceptionIfNeeded(nameof(Response));
                return _response;
            }
            private set => _response = value;
        }

        [CanBeNull]
        public Error Error
        {
            get
            {
                ThrowExceptionIfNeeded(nameof(Error));
                return _error;
            }
            private set => _error = value;
        }

        /// <summary>
        /// For example, reading Error on a new instance before Succeed throws
        /// InvalidOperationException, with a message naming Error and Succeed.
        /// </summary>
        private void ThrowExceptionIfNeeded(string propertyName)
        {
            ThreadAssert.IsMain();
            if (!_succeedWasAccessed)
                throw new InvalidOperationException($"Cannot access {propertyName} property before check for {nameof(Succeed)}");
        }
    }
}
