/*
 * Turns a Size into a value source of volume for a symbol. Lot or unit sizes already hold a volume
 * and become a constant source; any other kind goes through stake-to-volume conversion with the
 * size's stake.
 */
using Common.Domain.Sizes;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    [Export(InstanceKind.ApplicationLifeCycle, typeof(IConvertSizeToVolumeValueSourceFactory))]
    public class ConvertSizeToVolumeValueSourceFactory : IConvertSizeToVolumeValueSourceFactory
    {
        private readonly IFactory<decimal, ISymbol, IConvertStakesToVolumeValueSource> _convertStakesToVolumeValueSourceFactory;

        public ConvertSizeToVolumeValueSourceFactory(IFactory<decimal, ISymbol, IConvertStakesToVolumeValueSource> convertStakesToVolumeValueSourceFactory)
        {
            _convertStakesToVolumeValueSourceFactory = convertStakesToVolumeValueSourceFactory;
        }

        /// <summary>
        /// The cast gives both branches of the conditional the common interface type.
        /// </summary>
        public IValueSourcePerDependency<decimal?> Create(ISymbol symbolModel, Size size)
            => size.Kind == DomainSizeKind.LotOrUnit
                ? (IValueSourcePerDependency<decimal?>) new ConstantValueSource<decimal?>(size.Volume)
                : _convertStakesToVolumeValueSourceFactory.Create(size.Stake, symbolModel);
    }
}
