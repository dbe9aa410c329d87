/*
 * Every call on an interface made with Of<T> lands in Invoke, which sorts it by accessor name.
 * Event add and remove go to per-event handler lists that Raise invokes later. Property getters
 * read Values, and setters write Values and are recorded. Any other call is recorded in Calls and
 * answered by a matching Methods entry or a default. Of(object) casts a proxy back to its
 * ProxyFake, so a test can seed Values or Methods and read Calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace App.Tests.ViewModels.TradeApp
{
    /// <summary>
    /// Interface fakes for the trade app tests: properties read the given values (else default), calls are
    /// recorded, events keep their handlers so a test can raise them.
    /// </summary>
    public class ProxyFake : DispatchProxy
    {
        /// <summary>
        /// Keys are property names without the get_ or set_ prefix, as Of&lt;T&gt; copies them from
        /// an anonymous object.
        /// </summary>
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
        /// <summary>
        /// Keys are raw method names as Invoke sees them, so a getter with no seeded value can be
        /// answered by an entry named get_ plus the property.
        /// </summary>
        public Dictionary<string, Func<object[], object>> Methods { get; } = new Dictionary<string, Func<object[], object>>();
        public List<(string Name, object[] Args)> Calls { get; } = new List<(string, object[])>();
        private readonly Dictionary<string, List<Delegate>> _handlers = new Dictionary<string, List<Delegate>>();

        /// <summary>
        /// DispatchProxy only builds proxies of interfaces, so T must be one. A getter returns a
        /// seeded value only when the anonymous property's name matches exactly.
        /// </summary>
        public static T Of<T>(object values = null) where T : class
        {
            var proxy = Create<T, ProxyFake>();
            var fake = (ProxyFake)(object)proxy;
            if (values != null)
                foreach (var p in values.GetType().GetProperties())
                    fake.Values[p.Name] = p.GetValue(values);
            return proxy;
        }

        public static ProxyFake Of(object proxy) => (ProxyFake)proxy;

        /// <summary>A symbol status factory whose statuses say trading is on and the market open.</summary>
        public static Common.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory SymbolStatuses()
        {
            var factory = Of<Common.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory>();
            Of(factory).Methods["Create"] = args => new Common.Domain.ValueSources.ConstantValueSource<Common.Domain.Symbols.SymbolStatus.ISymbolStatus>(
                new Common.Domain.Symbols.SymbolStatus.EmptySymbolStatus(Common.Domain.Symbols.SymbolState.TradingEnabledAndMarketOpen));
            return factory;
        }

        /// <summary>
        /// The handler list is copied first, so a handler that unsubscribes while running doesn't
        /// break the loop; an event that was never subscribed to is a no-op. The args must fit the
        /// delegate's parameters, since DynamicInvoke checks them.
        /// </summary>
        public void Raise(string eventName, params object[] args)
        {
            if (_handlers.TryGetValue(eventName, out var handlers))
                foreach (var handler in handlers.ToList())
                    handler.DynamicInvoke(args);
        }

        public IEnumerable<object[]> CallsOf(string name) => Calls.Where(c => c.Name == name).Select(c => c.Args);

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var name = method.Name;
            if (name.StartsWith("add_") && args.Length == 1 && args[0] is Delegate added)
            {
                var key = name.Substring(4);
                if (!_handlers.TryGetValue(key, out var list))
                    _handlers[key] = list = new List<Delegate>();
                list.Add(added);
                return null;
            }
            if (name.StartsWith("remove_") && args.Length == 1 && args[0] is Delegate removed)
            {
                if (_handlers.TryGetValue(name.Substring(7), out var list))
                    list.Remove(removed);
                return null;
            }
            // A getter with no seeded value doesn't return here. It falls through, is recorded as
            // a call and may be answered by Methods.
            if (name.StartsWith("get_") && args.Length == 0 && Values.TryGetValue(name.Substring(4), out var value))
                return value;
            if (name.StartsWith("set_") && args.Length == 1)
            {
                Values[name.Substring(4)] = args[0];
                Calls.Add((name, args));
                return null;
            }
            Calls.Add((name, args));
            if (Methods.TryGetValue(name, out var body))
                return body(args);
            // Without a Methods entry, value types return their default, such as false or 0, while
            // reference types and void return null.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
