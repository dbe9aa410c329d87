using System.Collections.Generic;
using System.Reflection;
using Common.Domain.Symbols;

namespace App.Tests.Domain.Sessions
{
    /// <summary>
    /// A fake of any interface for tests: property getters and methods answer from the given
    /// values by member name, everything else with the type's default.
    /// </summary>
    public class Fake : DispatchProxy
    {
        private Dictionary<string, object> _values;

        public static T Of<T>(Dictionary<string, object> values)
        {
            var fake = Create<T, Fake>();
            ((Fake)(object)fake)._values = values;
            return fake;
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

    public static class FakeSymbol
    {
        public static ISymbol Create(Dictionary<string, object> values) => Fake.Of<ISymbol>(values);
    }
}
