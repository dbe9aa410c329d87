/*
 * Creates repository dictionaries of items that implement IDomainObjectWithId, either empty or
 * seeded from a sequence, in plain and sorted variants. All four methods share that constraint.
 */
using System.Collections.Generic;
using Common.Domain.Instrumentation;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryDomainObjectsDictionaryFactory
    {
        IRepositoryDomainObjectsDictionary<T> Create<T>(IEnumerable<T> items) where T : IDomainObjectWithId;
        IRepositoryDomainObjectsDictionary<T> Create<T>() where T : IDomainObjectWithId;
        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>(IEnumerable<T> items) where T : IDomainObjectWithId;
        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>()where T : IDomainObjectWithId;
    }
}
