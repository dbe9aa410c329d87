using System;

namespace Core.Container.Registration {

    /// <summary>
    /// רת המכולה בזמן ריצה exception.
    /// </summary>
    public class RuntimeContainerException : Exception {

        /// <summary>
        /// מאתחל מופע חדש של המחלקה <see cref="RuntimeContainerException"/>.
        /// </summary>
        public RuntimeContainerException()
        {
        }

        /// <summary>
        /// מאתחל מופע חדש של המחלקה <see cref="RuntimeContainerException"/>.
        /// </summary>
        /// <param name="message">הודעת השגיאה בהפניה לגורם שגרם לשגיאה.</param>
        public RuntimeContainerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// מאתחל מופע חדש של המחלקה <see cref="RuntimeContainerException"/>.
        /// </summary>
        /// <param name="message">הודעת של Exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public RuntimeContainerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
