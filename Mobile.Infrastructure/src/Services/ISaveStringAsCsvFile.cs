using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// Saves text as a CSV file where the user chooses, then opens it.
    /// </summary>
    public interface ISaveStringAsCsvFile
    {
        Task SaveAndOpen(string data, string fileName);
    }
}
