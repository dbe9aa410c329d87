namespace Common.Domain.Persistence
{
    /// <summary>The stored form of a colour: its four channels (see ColorMementoMap).</summary>
    public class ColorMemento
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }
}
