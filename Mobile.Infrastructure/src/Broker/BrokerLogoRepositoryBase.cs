using System.Collections.Generic;
using Common.Domain.Broker;
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.Infrastructure.Broker
{
    public interface IBrokerLogoRepository
    {
        /// <summary>
        /// The broker's small logo: its image when the common resources hold one, else its initial on the broker's colour.
        /// </summary>
        IBrokerLogo GetSmallLogo(string brokerName);
    }

    /// <summary>
    /// Reads an image of the common resources in the platform's form; null when there is none of that name.
    /// </summary>
    public interface IImageFromCommonResourcesProvider
    {
        IBrokerLogo Get(string resourceName);
    }

    public interface IBrokerColorCalculator
    {
        Argb Calculate(string brokerName);
    }

    /// <summary>
    /// A broker keeps its colour everywhere: the colour follows from its name .
    /// </summary>
    [Export(typeof(IBrokerColorCalculator))]
    public class BrokerColorCalculator : IBrokerColorCalculator
    {
        private static readonly Argb[] Palette =
        {
            Argb.From(255, 0x1E, 0x88, 0xE5), Argb.From(255, 0x43, 0xA0, 0x47), Argb.From(255, 0xF4, 0x51, 0x1E), Argb.From(255, 0x8E, 0x24, 0xAA),
            Argb.From(255, 0x00, 0x89, 0x7B), Argb.From(255, 0xC0, 0xCA, 0x33), Argb.From(255, 0x6D, 0x4C, 0x41), Argb.From(255, 0xD8, 0x1B, 0x60)
        };

        public Argb Calculate(string brokerName)
        {
            var hash = 0;
            foreach (var c in brokerName ?? string.Empty)
                hash = unchecked(hash * 31 + char.ToUpperInvariant(c));
            return Palette[(hash & int.MaxValue) % Palette.Length];
        }
    }

    /// <summary>
    /// Looks the broker's logo up once per broker name; the platform names the resource of a small logo.
    /// </summary>
    public abstract class BrokerLogoRepositoryBase : IBrokerLogoRepository
    {
        private readonly IImageFromCommonResourcesProvider _imageFromCommonResourcesProvider;
        private readonly IBrokerColorCalculator _brokerColorCalculator;
        private readonly Dictionary<string, IBrokerLogo> _smallLogos = new Dictionary<string, IBrokerLogo>();

        protected BrokerLogoRepositoryBase(IImageFromCommonResourcesProvider imageFromCommonResourcesProvider, IBrokerColorCalculator brokerColorCalculator)
        {
            _imageFromCommonResourcesProvider = imageFromCommonResourcesProvider;
            _brokerColorCalculator = brokerColorCalculator;
        }

        protected abstract string GetResourceNameForSmallLogo(string brokerName);

        public IBrokerLogo GetSmallLogo(string brokerName)
        {
            brokerName ??= string.Empty;
            lock (_smallLogos)
            {
                if (!_smallLogos.TryGetValue(brokerName, out var logo))
                {
                    logo = _imageFromCommonResourcesProvider.Get(GetResourceNameForSmallLogo(brokerName))
                           ?? new ColoredLetterBrokerLogo(_brokerColorCalculator.Calculate(brokerName));
                    _smallLogos.Add(brokerName, logo);
                }

                return logo;
            }
        }
    }
}
