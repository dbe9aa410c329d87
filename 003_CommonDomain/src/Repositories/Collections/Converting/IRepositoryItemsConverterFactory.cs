/*
 * Wraps a Func<TSource, TResult> delegate as an IRepositoryItemsConverter.
 */
using System;

namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverterFactory
    {
        IRepositoryItemsConverter<TSource, TResult> Create<TSource, TResult>(Func<TSource, TResult> converterFunc);
    }
}
