using System.Collections.Generic;
using System.Reflection;
using Common.Domain.Symbols;

namespace App.Tests.Domain.Sessions
{
    /// <summary>
    /// An ISymbol for tests: property getters answer from the given values, everything else with
    /// the type's default.
    /// </summary>
    public class FakeSymbol : DispatchProxy
    {
        private Dictionary<string, object> _values;

        public static ISymbol Create(Dictionary<string, object> values)
        {
            var symbol = Create<ISymbol, FakeSymbol>();
            ((FakeSymbol)(object)symbol)._values = values;
            return symbol;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var name = targetMethod.Name.StartsWith("get_") ? targetMethod.Name.Substring(4) : targetMethod.Name;
            if (_values.TryGetValue(name, out var value))
                return value;
            var type = targetMethod.ReturnType;
            return type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
        }
    }
}
