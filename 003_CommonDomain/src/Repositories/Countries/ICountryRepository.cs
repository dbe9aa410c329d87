/*
 * Lists countries and looks one up by name, Alpha2 code or id. A second interface exposes only an
 * Items list of funds-management countries.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Countries
{
    public interface ICountryRepository
    {
        IEnumerable<ICountry> Items { get; }
        ICountry GetCountryByName(string name);
        ICountry GetCountryByAlpha2(string alpha2);
        ICountry GetCountryById(long alpha2);
    }

    public interface IFundsManagementCountryRepository
    {
        IEnumerable<ICountry> Items { get; }
    }
}
