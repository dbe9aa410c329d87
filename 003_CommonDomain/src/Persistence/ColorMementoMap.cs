namespace Common.Domain.Persistence
{
    using Core.Mapper.Configuration;

    /// <summary>
    /// Persists a <see cref="ColorMemento"/>.
    /// </summary>
    public class ColorMementoMap : ClassMap<ColorMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorMementoMap"/> class.
        /// </summary>
        public ColorMementoMap()
        {
            // Field names such as "Alpha" are the stored keys, so renaming one leaves colours
            // saved under the old key unread on load.
            this.Map(
                "Alpha",
                x => x.A,
                (x, value) => x.A = value);

            this.Map(
                "Blue",
                x => x.B,
                (x, value) => x.B = value);

            this.Map(
                "Red",
                x => x.R,
                (x, value) => x.R = value);

            this.Map(
                "Green",
                x => x.G,
                (x, value) => x.G = value);
        }
    }
}
