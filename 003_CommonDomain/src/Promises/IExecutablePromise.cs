/*
 * A promise that is started by Begin, which returns an IPromise<TResult>; TResult must derive from
 * PromiseResult.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Framework;

namespace Common.Domain.Promises
{
    public interface IExecutablePromise<out TResult> : IPromise<TResult> where TResult : PromiseResult
    {
        IPromise<TResult> Begin();
    }
}
