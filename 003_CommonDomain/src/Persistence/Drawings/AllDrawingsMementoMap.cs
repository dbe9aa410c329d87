/*
 * Configures how the drawings container is persisted. Its Drawings list is mapped as one mixed
 * collection, and a stored discriminator field tells its element types apart.
 */
namespace Common.Domain.Persistence.Drawings
{
    using Common.Domain.Drawings.EquidistantChannel;
    using Core.Mapper.Configuration;

    /// <summary>
    /// Persists a <see cref="AllDrawingsMemento"/>.
    /// </summary>
    public class AllDrawingsMementoMap : ClassMap<AllDrawingsMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AllDrawingsMementoMap"/> class.
        /// </summary>
        public AllDrawingsMementoMap()
        {
            // Each element is written with a "Type" entry holding the string registered for its
            // concrete memento class, and that string picks the class to build when reading. Saved
            // data holds these exact strings, which follow no single pattern ("…Settings",
            // "…MementoSettings", plain "…Memento"), so changing one stops drawings already stored
            // under the old value from matching. A new drawing kind needs its own
            // DiscriminatorValueFor line with a string not used by any other type.
            this.MapAsCollection(
                    "Drawings",
                    m => m.Drawings,
                    (vm, value) => vm.Drawings = value)
                .DiscriminateOnField("Type")
                .DiscriminatorValueFor<HorizontalLineMemento>("HorizontalLineSettings")
                .DiscriminatorValueFor<VerticalLineMemento>("VerticalLineSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Beam.TrendLineMemento>("TrendLineLineSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Beam.RayMemento>("RaySettings")
                .DiscriminatorValueFor<EquidistantPriceChannelMemento>("EquidistantPriceChannelSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.FibonacciRetracement.FibonacciRetracementMemento>("FibonacciRetracementMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.FibonacciExpansion.FibonacciExpansionMemento>("FibonacciExpansionMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Text.TextMemento>("TextMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Rectangle.RectangleMemento>("RectangleMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Ellipse.EllipseMemento>("EllipseMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Beam.ArrowLineMemento>("ArrowLineSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.Triangle.TriangleMemento>("TriangleMemento")
                .DiscriminatorValueFor<Common.Domain.Drawings.Pitchfork.PitchforkMemento>("PitchforkMemento")
                .DiscriminatorValueFor<Common.Domain.Drawings.FibonacciArc.FibonacciArcMemento>("FibonacciArcSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.FibonacciTimezones.FibonacciTimezonesMemento>("FibonacciTimezonesMementoSettings")
                .DiscriminatorValueFor<Common.Domain.Drawings.FibonacciFan.FibonacciFanMemento>("FibonacciFanSettings");
        }
    }
}
