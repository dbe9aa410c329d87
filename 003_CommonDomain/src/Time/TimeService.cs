using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.User;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.Time
{
    /// <summary>
    /// The trading server's clock: its offset from this device's clock is measured (ProtoServerTimeReq) each time the
    /// server connection gets ready; ready from then on. Future is a day ahead of the server's now (the end of a chart's
    /// first load, so that the live bar is in it).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITimeService))]
    public class TimeService : ReadyStatusProviderBase, ITimeService
    {
        private readonly IServerCommunicator _communicator;
        private TimeSpan _offset;

        public TimeService(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += Synchronize;
            Synchronize();
        }

        public DateTime? ServerUtcNow => IsReady ? DateTime.UtcNow + _offset : (DateTime?) null;

        public DateTime? Future => ServerUtcNow?.AddDays(1);

        public DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo) =>
            ServerUtcNow is { } now ? DateTimeWithTimeZone.CreateFromUtc(now, timeZoneInfo) : (DateTimeWithTimeZone?) null;

        private void Synchronize()
        {
            if (!_communicator.IsReady)
                return;
            var sent = DateTime.UtcNow;
            _communicator.SendRequest<ProtoServerTimeRes>(new ProtoServerTimeReq(), reply =>
            {
                // The server's time stands for the middle of the round trip.
                var received = DateTime.UtcNow;
                _offset = DateTimeOffset.FromUnixTimeMilliseconds(reply.TimeInMillis).UtcDateTime - (sent + TimeSpan.FromTicks((received - sent).Ticks / 2));
                IsReady = true;
            });
        }
    }

    /// <summary>The user's time: the server's clock shown at the offset from UTC chosen in the settings.</summary>
    [Export(InstanceKind.Singleton, typeof(IUserTimeService))]
    public class UserTimeService : ReadyStatusProviderBase, IUserTimeService
    {
        private readonly ITimeService _timeService;
        private readonly IUserTimeZoneOffsetSource _offset;

        public UserTimeService(ITimeService timeService, IUserTimeZoneOffsetSource offset)
        {
            _timeService = timeService;
            _offset = offset;
            _timeService.IsReadyChanged += () => IsReady = _timeService.IsReady;
            IsReady = _timeService.IsReady;
        }

        public DateTime? UserNow => ServerUtcNow is { } now ? UtcToUserTime(now) : (DateTime?) null;

        public DateTime? ServerUtcNow => _timeService.ServerUtcNow;

        public DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo) => _timeService.GetServerNowInTimeZone(timeZoneInfo);

        /// <summary>At the chosen offset, yet of Local kind (the history's range calculator asserts it).</summary>
        public DateTime UtcToUserTime(DateTime utcDateTime) => Shift(utcDateTime, _offset.Value, DateTimeKind.Local);

        public DateTime UserTimeToUtc(DateTime userDateTime) => Shift(userDateTime, -_offset.Value, DateTimeKind.Utc);

        public (DateTime userTimeUtc1, DateTime userTimeUtc2) UserTimeToUtc(DateTime userTime1, DateTime userTime2) =>
            (UserTimeToUtc(userTime1), UserTimeToUtc(userTime2));

        // Clamped to DateTime's range, as a time zone conversion is.
        private static DateTime Shift(DateTime time, TimeSpan by, DateTimeKind kind) =>
            new DateTime(Math.Clamp(time.Ticks + by.Ticks, DateTime.MinValue.Ticks, DateTime.MaxValue.Ticks), kind);
    }
}
