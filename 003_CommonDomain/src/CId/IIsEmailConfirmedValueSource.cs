using Common.Domain.ValueSources;

namespace Common.Domain.CId
{
    /// <summary>
    /// True when the logged-in user's email is confirmed.
    /// </summary>
    public interface IIsEmailConfirmedValueSource : IValueSource<bool>
    {
    }
}
