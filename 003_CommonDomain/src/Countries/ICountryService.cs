/*
 * Supplies the countries as an enumerable of ICountry.
 */
using Common.Domain.Repositories.Countries;
using System.Collections.Generic;

namespace Common.Domain.Countries
{
	public interface ICountryService
	{
		IEnumerable<ICountry> GetCountries();
	}
}
