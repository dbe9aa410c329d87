using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.MaintenanceMode
{
    /// <summary>
    /// The platform's maintenance state, read with the framework's HttpClient from the JSON document at the build's
    /// MaintenanceUrl while the build's MaintenanceModeEnabled: from the start every ten seconds (a choice), and at the end
    /// that the document announces. A document that cannot be read leaves the state as it was. The mode changes on the main
    /// thread, where MaintenanceModeChanged is raised when maintenance starts or ends.
    /// The document's form is a choice (the ship holds none):
    /// <c>{"isMaintenanceMode": true, "message": "…", "endTimeUtc": "2025-06-01T12:00:00Z"}</c>.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMaintenanceModeInfoService))]
    public class MaintenanceModeInfoService : IMaintenanceModeInfoService
    {
        private static readonly TimeSpan ReadInterval = TimeSpan.FromSeconds(10);
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MaintenanceModeInfoService));
        private readonly IMainThreadDispatcher _mainThread;
        private readonly string _url;

        public MaintenanceModeInfoService(IBuildConfiguration buildConfiguration, IMainThreadDispatcher mainThread)
        {
            _mainThread = mainThread;
            _url = buildConfiguration.MaintenanceModeEnabled ? buildConfiguration.MaintenanceUrl : null;
            if (!string.IsNullOrEmpty(_url))
                _ = Task.Run(ReadAsLongAsTheAppRuns);
        }

        public MaintenanceMode MaintenanceMode { get; private set; } = new MaintenanceMode(false);

        public event Action<MaintenanceMode> MaintenanceModeChanged;

        private async Task ReadAsLongAsTheAppRuns()
        {
            while (true)
            {
                var mode = await Read();
                try
                {
                    if (mode != null)
                        await _mainThread.ExecuteAsync(() => Set(mode));
                }
                catch (ObjectDisposedException)
                {
                    // The main thread has ended: so has the app.
                    return;
                }
                var untilEnd = mode?.EndTimeUtc - DateTime.UtcNow;
                // An end that passed while the answer came is read again a tenth of a second later, not at the next interval.
                await Task.Delay(mode != null && mode.IsMaintenanceMode && untilEnd < ReadInterval ? TimeSpan.FromTicks(Math.Max(untilEnd.Value.Ticks, TimeSpan.TicksPerSecond / 10)) : ReadInterval);
            }
        }

        private async Task<MaintenanceMode> Read()
        {
            try
            {
                var document = JsonSerializer.Deserialize<Document>(await Http.GetStringAsync(_url), Json);
                return new MaintenanceMode(document.IsMaintenanceMode, document.Message, document.EndTimeUtc?.ToUniversalTime());
            }
            catch (Exception exception) when (exception is HttpRequestException || exception is TaskCanceledException || exception is JsonException)
            {
                _logger.Info($"Cannot read {_url}: {exception.Message}");
                return null;
            }
        }

        private void Set(MaintenanceMode mode)
        {
            var changed = mode.IsMaintenanceMode != MaintenanceMode.IsMaintenanceMode;
            MaintenanceMode = mode;
            if (!changed)
                return;
            _logger.Info(mode.IsMaintenanceMode ? $"Maintenance until {mode.EndTimeUtc:u}" : "Maintenance ended");
            MaintenanceModeChanged.Raise(mode);
        }

        private sealed class Document
        {
            public bool IsMaintenanceMode { get; set; }
            public string Message { get; set; }
            public DateTime? EndTimeUtc { get; set; }
        }
    }
}
