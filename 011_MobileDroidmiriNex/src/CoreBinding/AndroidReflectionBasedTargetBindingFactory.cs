/*
 * Overrides reflection-based target binding creation so that every property binding it builds is
 * the Android event-aware variant defined alongside.
 */
using System.Reflection;
using Core.Binding.Bindings.Target;
using Core.Binding.Bindings.Target.Construction;

namespace Mobile.Droid.miriNex.CoreBinding
{
	public sealed class AndroidReflectionBasedTargetBindingFactory : ReflectionBasedTargetBindingFactory
	{
		protected override IMvxTargetBinding CreatePropertyBinding(
			object target, PropertyInfo targetPropertyInfo)
		{
			return new MvxAndroidWithEventPropertyInfoTargetBinding(target, targetPropertyInfo);
		}
	}
}
