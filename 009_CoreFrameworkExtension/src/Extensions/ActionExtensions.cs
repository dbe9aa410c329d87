/*
 * Wraps an EventHandler in a new EventHandler that forwards each (sender, args) call, through
 * DynamicInvoke, to the delegate WeakDelegateFactory builds from the original.
 */
using System;
using Core.Framework.Extension.Weak;

namespace Core.Framework.Extension.Extensions
{
    // ReSharper disable once InconsistentNaming
    public static class ActionExtensions
    {
        public static EventHandler AsWeak(this EventHandler source) => new EventHandlerWeakDecorator(source).Weak;

        /// <summary>
        /// Holds the forwarding lambda, which captures only the delegate returned by
        /// WeakDelegateFactory.Create.
        /// </summary>
        private class EventHandlerWeakDecorator
        {
            public readonly EventHandler Weak;

            public EventHandlerWeakDecorator(EventHandler normalDelegate)
            {
                var weakDelegate = WeakDelegateFactory.Create(normalDelegate);

                // DynamicInvoke gets its arguments as an object array, in the same order as the
                // handler's parameters.
                Weak = (sender, args) => weakDelegate.DynamicInvoke(new object[] { sender, args });
            }
        }
    }
}
