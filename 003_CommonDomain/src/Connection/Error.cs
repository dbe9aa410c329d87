/*
 * Base error carrying a code and a human-readable description.
 */
namespace Common.Domain.Connection
{
    public class Error
    {
        /// <summary>
        /// The description defaults to the code itself.
        /// </summary>
        public Error(string errorCode)
        {
            ErrorCode = errorCode;
            Description = errorCode;
        }

        public Error(string errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public string ErrorCode { get; }
        
        public string Description { get; }

        /// <summary>
        /// Uses the runtime type name, so subclasses such as TimeoutError identify themselves in
        /// logs.
        /// </summary>
        public override string ToString()
        {
            return $"<{GetType().Name}> ErrorCode: {ErrorCode}, Description: {Description}";
        }
    }
}
