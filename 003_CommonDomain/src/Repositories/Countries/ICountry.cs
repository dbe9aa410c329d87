/*
 * Country record with Id, Name, Alpha2 and Alpha3 codes, and an array of phone strings.
 */
namespace Common.Domain.Repositories.Countries
{
    public interface ICountry
    {
        long Id { get; }
        string Name { get; }
        string Alpha2 { get; }
        string Alpha3 { get; }

        string[] Phones { get; }
    }
}
