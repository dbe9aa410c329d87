using Core.Binding.Bindings.Target.Construction;
using Core.Binding.IoC;

namespace Core.Binding
{
    /// <summary>
    /// Fills the binding IoC at startup. Platforms override <see cref="Initialize"/>, call the base
    /// first (base services), add their dispatcher and context stack, then call <see cref="DoRegistrations"/>.
    /// </summary>
    public class BindingInitializer
    {
        public virtual void Initialize()
        {
            Mvx.ClearAll();
            Mvx.RegisterSingleton<IReflectionBasedTargetBindingFactory>(new ReflectionBasedTargetBindingFactory());
        }

        /// <summary>
        /// Hook for a platform's further registrations, called from its <see cref="Initialize"/>.
        /// </summary>
        protected virtual void DoRegistrations()
        {
        }
    }
}
