/*
 * Runs the Android binding initializer, then resolves its services from the global Mvx container
 * to check which types were registered. The binding context must give a new instance on each
 * resolve. The reflection-based target factory must resolve to the Android one.
 */
using Core.Binding.BindingContext;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Core;
using Core.Binding.IoC;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>
    /// Shares the collection with the other tests that write to the global container, so none of
    /// them runs at the same time.
    /// </summary>
    [Collection("Binding IoC")]
    public class DroidBindingInitializerTests
    {
        [Fact]
        public void Initialize_registers_the_Android_binding_services_with_the_Android_target_factory_last()
        {
            new DroidBindingInitializer().Initialize();

            Assert.IsType<MvxAndroidMainThreadDispatcher>(Mvx.Resolve<IMvxMainThreadDispatcher>());
            Assert.IsType<MvxTaskBasedBindingContext>(Mvx.Resolve<IMvxBindingContext>());
            // Two resolves give two contexts, so the context is not registered as a single
            // instance.
            Assert.NotSame(Mvx.Resolve<IMvxBindingContext>(), Mvx.Resolve<IMvxBindingContext>());
            Assert.NotNull(Mvx.Resolve<IMvxBindingContextStack<IMvxAndroidBindingContext>>());
            Assert.IsType<AndroidReflectionBasedTargetBindingFactory>(Mvx.Resolve<IReflectionBasedTargetBindingFactory>());
        }
    }
}
