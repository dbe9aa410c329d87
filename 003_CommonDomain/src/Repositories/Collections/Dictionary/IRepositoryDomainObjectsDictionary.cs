using Common.Domain.Instrumentation;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    /// <summary>Domain objects keyed by their id.</summary>
    public interface IRepositoryDomainObjectsDictionary<T> : IRepositoryItemsDictionary<long, T> where T : IDomainObjectWithId
    {
    }
}
