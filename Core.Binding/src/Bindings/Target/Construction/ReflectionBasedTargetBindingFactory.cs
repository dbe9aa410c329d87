/*
 * Chooses a target binding for a view member by name: a public instance property gives a property
 * binding, otherwise a public instance event of that name gives a command binding, and a name that
 * is neither throws.
 */
using System;
using System.Reflection;

namespace Core.Binding.Bindings.Target.Construction
{
    public class ReflectionBasedTargetBindingFactory : IReflectionBasedTargetBindingFactory
    {
        public IMvxTargetBinding CreateBinding(object target, string targetPropertyName)
        {
            // A property is tried first, so it wins over an event with the same name.
            var propertyInfo = target.GetType().GetProperty(targetPropertyName, BindingFlags.Public | BindingFlags.Instance);
            if (propertyInfo != null)
                return CreatePropertyBinding(target, propertyInfo);
            // An event of the view (TouchedOutside) runs the bound command when it is raised.
            var eventInfo = target.GetType().GetEvent(targetPropertyName, BindingFlags.Public | BindingFlags.Instance)
                ?? throw new InvalidOperationException($"{target.GetType().FullName} has no public property or event {targetPropertyName} to bind");
            return new MvxEventNameTargetBinding(target, eventInfo);
        }

        /// <summary>
        /// Virtual, so a subclass can supply another property binding type.
        /// </summary>
        protected virtual IMvxTargetBinding CreatePropertyBinding(object target, PropertyInfo targetPropertyInfo)
        {
            return new MvxWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
        }
    }
}
