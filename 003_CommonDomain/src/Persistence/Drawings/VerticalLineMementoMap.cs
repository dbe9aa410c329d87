/*
 * Maps a vertical line memento's fields, including the inherited base fields and the line's
 * optional date and time, to named entries. Color is nested as a reference and the magnet mode is
 * kept as an integer.
 */
namespace Common.Domain.Persistence.Drawings
{
    using Core.Mapper.Configuration;

    /// <summary>
    /// Persists a <see cref="VerticalLineMemento"/>.
    /// </summary>
    public class VerticalLineMementoMap : ClassMap<VerticalLineMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalLineMementoMap"/> class.
        /// </summary>
        public VerticalLineMementoMap()
        {
            this.Map(
                "InstanceId",
                m => m.InstanceId,
                (m, value) => m.InstanceId = value);

            this.Map(
                "SymbolName",
                m => m.SymbolName,
                (m, value) => m.SymbolName = value);

            // DateTime is the only field that differs from the horizontal line map; it is nullable
            // and passes null through unchanged.
            this.Map(
                "DateTime",
                m => m.DateTime,
                (m, value) => m.DateTime = value);

            this.Map(
                "LineDash",
                m => m.LineDash,
                (m, value) => m.LineDash = value);

            this.Map(
                "LineWidth",
                m => m.LineWidth,
                (m, value) => m.LineWidth = value);

            this.Map(
                "IsLocked",
                m => m.IsLocked,
                (m, value) => m.IsLocked = value);

            // The color is written as a nested object under "Color" rather than as a single value.
            this.MapAsReference(
                "Color",
                m => m.Color,
                (m, value) => m.Color = value);

            // The magnet mode is stored as its integer value, so the enum's numbering must stay
            // stable for saved lines to load with the same mode.
            this.MapIntEnum(
                "MagnetType",
                m => m.MagnetType,
                (m, value) => m.MagnetType = value);
        }
    }
}
