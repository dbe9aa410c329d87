using System;
using System.Reflection;

namespace Core.Binding.Bindings.Target.Construction
{
    public class ReflectionBasedTargetBindingFactory : IReflectionBasedTargetBindingFactory
    {
        public IMvxTargetBinding CreateBinding(object target, string targetPropertyName)
        {
            var propertyInfo = target.GetType().GetProperty(targetPropertyName, BindingFlags.Public | BindingFlags.Instance);
            // A view's event binds to a command that runs each time it is raised.
            if (propertyInfo == null && target.GetType().GetEvent(targetPropertyName, BindingFlags.Public | BindingFlags.Instance) is EventInfo eventInfo
                && eventInfo.EventHandlerType == typeof(EventHandler))
                return new MvxEventCommandTargetBinding(target, eventInfo);
            return CreatePropertyBinding(target, propertyInfo
                ?? throw new InvalidOperationException($"{target.GetType().FullName} has no public property {targetPropertyName} to bind"));
        }

        protected virtual IMvxTargetBinding CreatePropertyBinding(object target, PropertyInfo targetPropertyInfo)
        {
            return new MvxWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
        }
    }
}
