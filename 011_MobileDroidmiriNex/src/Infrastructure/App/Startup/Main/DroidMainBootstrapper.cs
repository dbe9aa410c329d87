/*
 * Adds an Android step to the shared bootstrapper's static setup: after the base services are
 * initialized, the display density is passed to the scale helpers.
 */
using Mobile.Infrastructure.Application.Startup.Main;
using Core.Container;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainBootstrapper : MainBootstrapper
    {
        public DroidMainBootstrapper(ILifetimeScope rootContainer) : base(rootContainer)
        { }

        protected override void InitializeStaticServices()
        {
            base.InitializeStaticServices();
            ScaleExtensions.Initialize((double)ApplicationContext.Instance.Resources.DisplayMetrics.Density);
        }
    }
}
