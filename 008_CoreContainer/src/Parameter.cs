/*
 * A typed value passed into a resolve. The type is matched separately from the value, so a null
 * value still has a type.
 */
using System;

namespace Core.Container
{
    public class Parameter
    {
        public Parameter(Type parameterType, object value)
        {
            ParameterType = parameterType;
            Value = value;
        }

        public Type ParameterType { get; }
        public object Value { get; }

        /// <summary>
        /// The type is the compile-time T, not the runtime type. For example,
        /// From&lt;object&gt;("x") produces a Parameter of type object.
        /// </summary>
        public static Parameter From<T>(T parameter)
        {
            return new Parameter(typeof(T), parameter);
        }
    }
}
