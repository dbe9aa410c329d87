/*
 * Adds Android entries to the shared binding setup in the Mvx container: a main-thread dispatcher,
 * a task-based binding context type, a stack of Android binding contexts and a reflection-based
 * target binding factory.
 */
namespace Mobile.Droid.miriNex.Configuration
{
    using Core.Binding;
    using Core.Binding.Bindings.Target.Construction;
    using Core.Binding.BindingContext;
    using Core.Binding.Core;
    using Core.Binding.IoC;
    using CoreBinding;
    using CoreBinding.Binding;

    public class DroidBindingInitializer : BindingInitializer
    {
        public override void Initialize()
        {
            base.Initialize();

            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
            Mvx.RegisterType<IMvxBindingContext, MvxTaskBasedBindingContext>();

            Mvx.RegisterSingleton<IMvxBindingContextStack<IMvxAndroidBindingContext>>(
                new MvxBindingContextStack<IMvxAndroidBindingContext>()
            );

            // Runs after the dispatcher and context stack are registered and before the target
            // binding factory is.
            DoRegistrations();

            Mvx.RegisterSingleton<IReflectionBasedTargetBindingFactory>(new AndroidReflectionBasedTargetBindingFactory());
        }
    }
}
