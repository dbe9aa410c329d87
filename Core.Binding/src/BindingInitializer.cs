using Core.Binding.Bindings.Target.Construction;
using Core.Binding.IoC;

namespace Core.Binding
{
    /// <summary>
    /// Fills the binding IoC at startup. Platforms override <see cref="Initialize"/>, call the base
    /// first, add their dispatcher and context stack, then call <see cref="DoRegistrations"/>.
    /// </summary>
    public class BindingInitializer
    {
        public virtual void Initialize()
        {
            Mvx.ClearAll();
        }

        /// <summary>
        /// Registrations shared by every platform; the platform initializer calls it after its own
        /// and may replace them afterwards.
        /// </summary>
        protected virtual void DoRegistrations()
        {
            Mvx.RegisterSingleton<IReflectionBasedTargetBindingFactory>(new ReflectionBasedTargetBindingFactory());
        }
    }
}
