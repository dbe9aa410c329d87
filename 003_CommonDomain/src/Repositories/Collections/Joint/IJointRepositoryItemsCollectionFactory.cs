
/*
 * Creates one joint collection from any number of IRepositoryItems of the same item type.
 */
namespace Common.Domain.Repositories.Collections.Joint
{
    public interface IJointRepositoryItemsCollectionFactory
    {
        IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections);
    }
}
