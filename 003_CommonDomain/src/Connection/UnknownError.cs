namespace Common.Domain.Connection
{
    public class UnknownError : Error
    {
        /// <summary>
        /// Uses the fixed code "Unknown", which is also its description.
        /// </summary>
        public UnknownError() : base("Unknown")
        {
        }
    }
}
