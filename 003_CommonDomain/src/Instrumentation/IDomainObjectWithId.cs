/*
 * Gives a domain object a 64-bit long identifier.
 */
namespace Common.Domain.Instrumentation
{
    public interface IDomainObjectWithId
    {
        long Id { get; }
    }
}
