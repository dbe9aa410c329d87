/*
 * Single call asking for chart settings to be saved.
 */
namespace Common.Domain.Chat
{
    public interface IChartPersistencePeriodicSaveService
    {
        void RequestSettingsSave();
    }
}
