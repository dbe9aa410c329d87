using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Framework.Extension.Helpers
{
    public static class PropertyChangedHelper
    {
        /// <summary>
        /// Reads the property name from a lambda such as x =&gt; x.Name.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
        {
            MemberExpression exp;

            // With an object result, a value-type property is boxed, so the body is a Convert node
            // around the member access, e.g. x => x.Count for an int; its Operand is the member
            // access.
            if (propertyExpression.Body is UnaryExpression)
            {
                exp = (MemberExpression)((UnaryExpression)propertyExpression.Body).Operand;
            }
            else
            {
                exp = (MemberExpression)propertyExpression.Body;
            }

            // Throws InvalidCastException when the body is not a member access or the member is a
            // field rather than a property.
            return ((PropertyInfo)exp.Member).Name;
        }

        public static string GetPropertyName<T, TValue>(Expression<Func<T, TValue>> propertyExpression)
        {
            MemberExpression exp;

            // Here a Convert node appears when TValue differs from the property's type, e.g. an
            // int property read as long.
            if (propertyExpression.Body is UnaryExpression)
            {
                exp = (MemberExpression)((UnaryExpression)propertyExpression.Body).Operand;
            }
            else
            {
                exp = (MemberExpression)propertyExpression.Body;
            }

            return ((PropertyInfo)exp.Member).Name;
        }

        /// <summary>
        /// Builds PropertyChangedEventArgs from a lambda, so the name follows renames of the
        /// property.
        /// </summary>
        public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, object>> propertyExpression) => new(GetPropertyName(propertyExpression));

        public static PropertyChangedEventArgs CreateArgs<T, TValue>(Expression<Func<T, TValue>> propertyExpression) => new(GetPropertyName(propertyExpression));

        /// <summary>
        /// Returns only the member's name as a string; it succeeds only when the body is a member
        /// access, such as a property of type Action, and any other body throws ArgumentException.
        /// </summary>
        public static string GetMethodInfo<T>(Expression<Func<T, Action>> expression)
        {
            if (expression.Body is MemberExpression memberExpression)
            {
                return memberExpression.Member.Name;
            }

            throw new ArgumentException("Expression is not a member access", nameof(expression));
        }
    }
}
