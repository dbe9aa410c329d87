/*
 * Reports whether loading is in progress and raises IsLoadingChanged when that flag changes.
 */
namespace Common.Domain.Repositories
{
    public interface ILoadingStatusProvider
    {
        bool IsLoading { get; }
        
        event System.Action IsLoadingChanged;
    }
}
