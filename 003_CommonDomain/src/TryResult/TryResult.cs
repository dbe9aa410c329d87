/*
 * Wraps an optional value with a success flag and makes callers read IsSuccess before Value.
 * TryResult.From, ToTryResult and ToTryResultTask build successes; Fail builds a failure that
 * holds default(T).
 */
using System.Threading.Tasks;

namespace Common.Domain.TryResult
{
    public static class TryResult
    {
        public static TryResult<T> From<T>(T value)
        {
            return new TryResult<T>(value, true);
        }
        
        public static TryResult<T> Fail<T>()
        {
            return new TryResult<T>(default, false);
        }
    }
    
    public class TryResult<T>
    {
        private bool _isSuccess;
        /// <summary>
        /// Set the first time IsSuccess is read and never reset. It only records that the flag was
        /// read, not whether it was true.
        /// </summary>
        private bool _isSuccessChecked;
        private T _value;

        public TryResult(T value, bool isSuccess)
        {
            _value = value;
            IsSuccess = isSuccess;
        }

        public bool IsSuccess
        {
            get
            {
                _isSuccessChecked = true;
                return _isSuccess;
            }
            private set => _isSuccess = value;
        }

        public T Value
        {
            get
            {
                // Throws only when IsSuccess has never been read. After a failed result has been
                // checked, this returns default(T) instead of throwing.
                if (!_isSuccessChecked)
                    throw new System.InvalidOperationException("The value of IsSuccess property was not accessed before accessing Value.");
                return _value;
            }
            private set => _value = value;
        }
    }

    public static class TryResultExtensions
    {
        public static TryResult<T> ToTryResult<T>(this T value)
        {
            return new TryResult<T>(value, true);
        }
        
        public static Task<TryResult<T>> ToTryResultTask<T>(this T value)
        {
            // Gives back a task that is already complete, holding a successful result, with no
            // asynchronous work.
            TaskCompletionSource<TryResult<T>> tcs = new TaskCompletionSource<TryResult<T>>();
            tcs.SetResult(value.ToTryResult());
            return tcs.Task;
        }
    }
}
