/*
 * Maps a horizontal line memento field by field, covering the inherited base fields and the line's
 * price. Color is written as a nested reference and the magnet mode as an integer.
 */
namespace Common.Domain.Persistence.Drawings
{
    using Common.Domain.Persistence;
    using Core.Mapper.Configuration;

    /// <summary>
    /// Persists a <see cref="HorizontalLineMemento"/>.
    /// </summary>
    public class HorizontalLineMementoMap : ClassMap<HorizontalLineMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalLineMementoMap"/> class.
        /// </summary>
        public HorizontalLineMementoMap()
        {
            // These entry names are the keys in stored data, so renaming one breaks the match with
            // horizontal lines saved earlier.
            this.Map(
                "InstanceId",
                m => m.InstanceId,
                (m, value) => m.InstanceId = value);

            this.Map(
                "SymbolName",
                m => m.SymbolName,
                (m, value) => m.SymbolName = value);

            // Price is nullable, and the getter and setter pass null through unchanged.
            this.Map(
                "Price",
                m => m.Price,
                (m, value) => m.Price = value);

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

            // Color is mapped as a reference rather than a plain value, so its channels are stored
            // as a nested object under the "Color" entry.
            this.MapAsReference(
                "Color",
                m => m.Color,
                (m, value) => m.Color = value);

            // MagnetType is stored as its underlying integer, so renumbering or reordering the
            // enum members changes how saved lines are read back.
            this.MapIntEnum(
                "MagnetType",
                m => m.MagnetType,
                (m, value) => m.MagnetType = value);
        }
    }
}
