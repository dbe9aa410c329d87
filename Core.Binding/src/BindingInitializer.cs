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
        /// Registrations shared by every platform; the platform initializer calls it after its own.
        /// </summary>
        protected virtual void DoRegistrations()
        {
        }
    }
}
