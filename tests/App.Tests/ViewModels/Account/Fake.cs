/*
 * Test doubles shared by the account tests. Fake<T> is a DispatchProxy that answers interface
 * members from handlers registered by reflected member name and records every call for assertions.
 * RecordingNavigationService keeps each navigated view model and counts back presses.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace App.Tests.ViewModels.Account
{
    /// <summary>
    /// An interface double for the account tests: members answer from the handlers given by name,
    /// others return the default of their type; every call is recorded.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Keys are reflected method names, so properties are registered as get_Name. Overloads of
        /// one method share a handler.
        /// </summary>
        private Dictionary<string, Func<object[], object>> _handlers;

        public List<(string Name, object[] Args)> Calls { get; } = new List<(string, object[])>();

        public static T Create(out Fake<T> fake, params (string Name, Func<object[], object> Handler)[] handlers)
        {
            // DispatchProxy.Create builds a Fake<T> that also implements T; the cast through
            // object reaches the proxy's own handlers and call list.
            var proxy = DispatchProxy.Create<T, Fake<T>>();
            fake = (Fake<T>)(object)proxy;
            fake._handlers = new Dictionary<string, Func<object[], object>>();
            // A later handler with the same name replaces an earlier one.
            foreach (var (name, handler) in handlers)
                fake._handlers[name] = handler;
            return proxy;
        }

        public static T Create(params (string Name, Func<object[], object> Handler)[] handlers) => Create(out _, handlers);

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // Recorded before dispatch, so calls without a handler are listed too.
            Calls.Add((targetMethod.Name, args));
            if (_handlers.TryGetValue(targetMethod.Name, out var handler))
                return handler(args);
            var type = targetMethod.ReturnType;
            // Unhandled members return null for void and reference types and a zero instance for
            // value types, so a bool getter reads false and an int reads 0.
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>Records navigation.</summary>
    public sealed class RecordingNavigationService : Mobile.ViewModels.Services.Navigation.INavigationService
    {
        public List<object> Navigated { get; } = new List<object>();
        public int BackCount { get; private set; }
        public void Navigate(object viewModel) => Navigated.Add(viewModel);
        public void GoBack() => BackCount++;
    }
}
