/*
 * Converts a single TSource into a TResult; TSource is contravariant and TResult is covariant.
 */
namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverter<in TSource, out TResult>
    {
        TResult Convert(TSource source);
    }
}
