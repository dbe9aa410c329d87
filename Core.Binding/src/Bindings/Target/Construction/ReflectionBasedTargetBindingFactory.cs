using System;
using System.Reflection;

namespace Core.Binding.Bindings.Target.Construction
{
    public class ReflectionBasedTargetBindingFactory : IReflectionBasedTargetBindingFactory
    {
        public IMvxTargetBinding CreateBinding(object target, string targetPropertyName)
        {
            var propertyInfo = target.GetType().GetProperty(targetPropertyName, BindingFlags.Public | BindingFlags.Instance)
                ?? throw new InvalidOperationException($"{target.GetType().FullName} has no public property {targetPropertyName} to bind");
            return CreatePropertyBinding(target, propertyInfo);
        }

        protected virtual IMvxTargetBinding CreatePropertyBinding(object target, PropertyInfo targetPropertyInfo)
        {
            return new MvxWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
        }
    }
}
