using System;
using Core.Binding.IoC;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Makes a context current for the duration of a using block.
    /// </summary>
    public sealed class MvxBindingContextStackRegistration<TContext> : IDisposable where TContext : class
    {
        private readonly IMvxBindingContextStack<TContext> _stack;

        public MvxBindingContextStackRegistration(TContext context)
        {
            _stack = Mvx.Resolve<IMvxBindingContextStack<TContext>>();
            _stack.Push(context);
        }

        public void Dispose()
        {
            _stack.Pop();
        }
    }
}
