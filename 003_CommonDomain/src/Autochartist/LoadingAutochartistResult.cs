/*
 * Promise result that hands the success flag to PromiseResult and keeps the loaded array by
 * reference, as passed.
 */
using Common.Domain.Promises;

namespace Common.Domain.Autochartist
{
    public class LoadingAutochartistResult : PromiseResult
    {
        public LoadingAutochartistResult(bool succeed, IAutochartist[] autochartists)
            : base(succeed)
        {
            Autochartists = autochartists;
        }

        public IAutochartist[] Autochartists { get; }
    }
}
