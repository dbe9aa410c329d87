using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.Features
{
    /// <summary>
    /// Test screen: the features (export feature keys) the container has loaded so far.
    /// </summary>
    public interface ILoadedFeatureMonitorViewModel : INavigatableViewModel
    {
        IReadOnlyList<ILoadedFeatureViewModel> Items { get; }
    }

    /// <summary>
    /// One loaded feature: its key, the first type built for it and, when another feature's type asked
    /// for it, that type and its feature (else null).
    /// </summary>
    public interface ILoadedFeatureViewModel
    {
        string FeatureKey { get; }

        string FirstRequestedType { get; }

        string CustomerType { get; }

        string CustomerFeatureKey { get; }
    }
}
