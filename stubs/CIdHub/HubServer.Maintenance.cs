// Stand-in for the platform's maintenance document (no registry serves it), served by the identity hub stand-in: a plain
// HTTP GET of /maintenance.json on the hub's own address and port answers the document that the app reads (003
// MaintenanceModeInfoService, whose comment gives its form), computed from the maintenance's end and message at the time
// of the request; while in maintenance the hub refuses new connections (503), as the platform's servers are down.
using System;
using System.Text;
using System.Text.Json;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>The end (UTC) of the maintenance under way since the start; null: none.</summary>
        public DateTime? MaintenanceUntil { get; set; }

        /// <summary>The maintenance's message to the users.</summary>
        public string MaintenanceMessage { get; set; } = "";

        private bool InMaintenance => MaintenanceUntil > DateTime.UtcNow;

        /// <summary>The plain HTTP answer to a request's header; null lets a WebSocket request through.</summary>
        private string AnswerHttp(string header, bool isWebSocket)
        {
            if (isWebSocket)
                return InMaintenance ? "HTTP/1.1 503 Service Unavailable\r\nContent-Length: 0\r\nConnection: close\r\n\r\n" : null;
            if (!header.StartsWith("GET /maintenance.json ", StringComparison.Ordinal))
                return "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
            var body = JsonSerializer.Serialize(new { isMaintenanceMode = InMaintenance, message = MaintenanceMessage, endTimeUtc = MaintenanceUntil });
            return $"HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: {Encoding.UTF8.GetByteCount(body)}\r\nConnection: close\r\n\r\n{body}";
        }
    }
}
