using System;

namespace Core.Container.Build
{
    /// <summary>
    /// Exception occurred when registration could not be completed, so eg. type is not assignable in some case.
    /// </summary>
    public class InvalidRegistrationException : Exception
    {
        /// <summary>
        /// Thrown at registration time, before Build, for duplicate modules or unassignable service
        /// types.
        /// </summary>
        public InvalidRegistrationException(string message) : base(message){}
    }
}
