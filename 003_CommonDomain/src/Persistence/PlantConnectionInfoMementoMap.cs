/*
 * Maps the plant connection memento's four properties, using each property's name as its stored
 * entry name.
 */
namespace Common.Domain.Persistence
{
    using System;
    using Core.Mapper.Configuration;

    /// <inheritdoc cref="PlantConnectionInfoMemento"/>
    public class PlantConnectionInfoMementoMap : ClassMap<PlantConnectionInfoMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlantConnectionInfoMementoMap"/> class.
        /// </summary>
        public PlantConnectionInfoMementoMap()
        {
            // nameof ties each key to its property name, so renaming the property also renames the
            // stored key.
            this.Map(
                nameof(PlantConnectionInfoMemento.Environment),
                memento => memento.Environment,
                (memento, s) => memento.Environment = s);

            this.Map(
                nameof(PlantConnectionInfoMemento.Plant),
                memento => memento.Plant,
                (memento, s) => memento.Plant = s);

            this.Map(
                nameof(PlantConnectionInfoMemento.IsOnline),
                memento => memento.IsOnline,
                (memento, b) => memento.IsOnline = b);

            // Latency is stored as a nullable tick count and rebuilt with TimeSpan.FromTicks, so
            // null reads back as null, and 1.5 ms, for example, is stored as 15000 ticks.
            this.Map(
                nameof(PlantConnectionInfoMemento.MarketDataLatency),
                memento => memento.MarketDataLatency?.Ticks,
                (memento, value) => memento.MarketDataLatency = value is null ? (TimeSpan?)null : TimeSpan.FromTicks(value.Value));
        }
    }
}
