using System;
using Common.Domain.ValueSources;

namespace Common.Domain.User
{
    /// <summary>The offset from UTC that the user chose in the settings; the user's time follows it.</summary>
    public interface IUserTimeZoneOffsetSource : IVariableValueSource<TimeSpan>
    {
    }
}
