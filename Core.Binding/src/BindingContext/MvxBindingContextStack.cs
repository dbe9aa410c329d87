using System.Collections.Generic;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Inflation runs on the UI thread only, so one plain stack serves.
    /// </summary>
    public class MvxBindingContextStack<TContext> : IMvxBindingContextStack<TContext>
    {
        private readonly Stack<TContext> _stack = new Stack<TContext>();

        public TContext Current => _stack.Count > 0 ? _stack.Peek() : default;

        public void Push(TContext context)
        {
            _stack.Push(context);
        }

        public TContext Pop()
        {
            return _stack.Pop();
        }
    }
}
