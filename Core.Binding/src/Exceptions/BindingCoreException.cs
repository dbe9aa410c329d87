using System;

namespace Core.Binding.Exceptions
{
    /// <summary>
    /// A binding was set up in a way the binding library cannot serve.
    /// </summary>
    public class BindingCoreException : Exception
    {
        public BindingCoreException(string message) : base(message)
        {
        }
    }
}
