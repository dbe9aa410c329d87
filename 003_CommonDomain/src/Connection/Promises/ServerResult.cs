/*
 * Base result for server requests: a success flag, plus an Error on failure. A generic variant
 * adds a typed result. Success is a shared instance for results with nothing else to report.
 */
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Common.Domain.Promises;


namespace Common.Domain.Connection.Promises
{
    [PublicAPI]
    public class ServerResult<T> : ServerResult where T : class
    {
        public ServerResult([NotNull] Error error)
            : base(error)
        {
        }

        public ServerResult(T result)
        {
            Result = result;
        }

        public T Result { get; }
    }

    [PublicAPI]
    public class ServerResult : PromiseResult
    {
        public static readonly ServerResult Success = new ServerResult();

        /// <summary>
        /// The success path sets no Error, so Error stays null here.
        /// </summary>
        protected ServerResult() : base(true)
        {
        }

        public ServerResult([NotNull] Error error) : base(false)
        {
            Error = error;
        }

        public ServerResult(bool succeed, [NotNull] Error error) : base(succeed)
        {
            Error = error;
        }

        [NotNull]
        public Error Error { get; }

        public override string ToString()
        {
            if (!Succeed)
            {
                // On failure the text comes from the error itself; on success it is the fixed word
                // Succeed.
                return Error.NotNull().ToString();
            }

            return "Succeed";
        }
    }
}
