namespace Common.Domain.Connection
{
    public class TimeoutError : Error
    {
        /// <summary>
        /// Uses the fixed code "Timeout", which is also its description.
        /// </summary>
        public TimeoutError() : base("Timeout")
        {
        }
    }
}
