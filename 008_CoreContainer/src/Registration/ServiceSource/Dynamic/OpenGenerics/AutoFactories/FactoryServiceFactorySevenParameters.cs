/*
 * Produces, from a resolution context, an object implementing the seven-parameter IFactory, whose
 * Create resolves TService from that context. The seven arguments are passed along as a parameter
 * provider in the order given.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{
    public class FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TParameter4, 
        TParameter5, TParameter6, TParameter7, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext) => new Factory(resolutionContext);

        /// <summary>
        /// Holds the context captured when the outer Create ran, so every later call resolves
        /// against that same context.
        /// </summary>
        private class Factory : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, 
                                          TParameter5, TParameter6, TParameter7, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            /// <summary>
            /// Each call performs a fresh Resolve with a new parameter provider built from p1 to
            /// p7; nothing is cached here.
            /// </summary>
            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3, TParameter4 p4, 
                                   TParameter5 p5, TParameter6 p6, TParameter7 p7)
                => _resolutionContext.Resolve<TService>(
                    ParametersProviderFactory.Create(p1, p2, p3, p4, p5, p6, p7));
        }
    }
}
