namespace Common.Domain.Blotter.Events
{
    /// <summary>The size of a trade as the blotter shows it (see <see cref="SpreadBettingBlotterSize"/>).</summary>
    public interface IBlotterSize
    {
    }
}
