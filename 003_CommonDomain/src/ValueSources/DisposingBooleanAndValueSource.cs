/*
 * Passes its sources to BooleanAndValueSource as plain boolean value sources, and also owns them:
 * disposing this disposes each one.
 */
using System.Linq;

namespace Common.Domain.ValueSources
{
    public class DisposingBooleanAndValueSource : BooleanAndValueSource
    {
        private readonly IValueSourcePerDependency<bool>[] _valueSources;

        public DisposingBooleanAndValueSource(params IValueSourcePerDependency<bool>[] valueSources)
            : base(valueSources.Select<IValueSourcePerDependency<bool>, IValueSource<bool>>(source => source).ToArray())
        {
            _valueSources = valueSources;
        }

        /// <summary>
        /// Inner sources are disposed before the base class cleans up.
        /// </summary>
        public override void Dispose()
        {
            foreach (var innerValueSource in _valueSources)
                innerValueSource.Dispose();
            base.Dispose();
        }
    }
}
