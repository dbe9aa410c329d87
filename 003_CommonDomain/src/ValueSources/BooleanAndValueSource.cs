/*
 * Boolean value source that is true only when every input source is true. It listens to each
 * input's Invalidated event and invalidates itself on any input change, so the combined value is
 * recomputed through CalculateValue. Dispose detaches those handlers but leaves the input sources
 * themselves untouched.
 */
using System.Linq;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public class BooleanAndValueSource : ValueSourcePerDependency<bool>
    {
        private readonly IValueSource<bool>[] _valueSources;

        public BooleanAndValueSource(params IValueSource<bool>[] valueSources) : base(ThreadKind.Ui)
        {
            _valueSources = valueSources;

            foreach (var valueSource in _valueSources)
            {
                valueSource.Invalidated += OnValueSourceChanged;
            }
        }

        private void OnValueSourceChanged()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // All yields true when no sources were passed, so an empty AND is true.
            return _valueSources.All(source => source.Value);
        }

        public override void Dispose()
        {
            foreach (var valueSource in _valueSources)
            {
                valueSource.Invalidated -= OnValueSourceChanged;
            }

            // Handlers are removed before base disposal, so inputs no longer call back into a
            // disposed object.
            base.Dispose();
        }
    }
}
