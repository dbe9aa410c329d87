/*
 * Creates a disposable collection of TResult items built from a source IRepositoryItems of TSource
 * through the given converter.
 */
namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IConvertedRepositoryItemsCollectionFactory
    {
        IDisposableRepositoryItems<TResult> Create<TSource, TResult>(
            IRepositoryItems<TSource> sourceRepositoryItems,
            IRepositoryItemsConverter<TSource, TResult> repositoryItemsConverter);
    }
}
