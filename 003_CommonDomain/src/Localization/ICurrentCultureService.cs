/*
 * Holds the current culture name and applies it. A name can be stored without being applied and
 * then applied later through ApplyCurrentCulture. Changes go out to IEvent listeners, and a
 * separate event covers changes made by the user.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.Localization
{
    public interface ICurrentCultureService
    {
        bool WasValueSet { get; }

        IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent { get; }

        void ChangeCurrentCultureNameWithoutApplying(string value);

        void ApplyCulture(string cultureName, CultureChangeType changeType);

        string GetCurrentCultureName();

        void ApplyCurrentCulture();

        event Action CurrentCultureChangedByUser;
    }
}
