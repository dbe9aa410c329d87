/*
 * Immutable country record holding an id, a name, the Alpha2 and Alpha3 codes and an array of
 * phone strings, all set once through the constructor.
 */
using JetBrains.Annotations;

namespace Common.Domain.Repositories.Countries
{
    public class Country : ICountry
    {
        public Country(long id, string name, string alpha2, string alpha3, string[] phones)
        {
            Id = id;
            Name = name;
            Alpha2 = alpha2;
            Alpha3 = alpha3;
            Phones = phones;
        }

        public long Id { get; }
        [NotNull]
        public string Name { get; }
        [NotNull]
        public string Alpha2 { get; }
        [NotNull]
        public string Alpha3 { get; }
        [NotNull]
        public string[] Phones { get; }
    }
}
