/*
 * Exposes a settable SelectedApp of type AppKind and a Changed event.
 */
using Common.Domain.Services.App;

namespace Common.Domain.Services.Apps
{
    public interface ICurrentAppService
    {
        AppKind SelectedApp { get; set; }
        event System.Action Changed;
    }
}
