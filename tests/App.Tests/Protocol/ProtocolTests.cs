using System;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Extensions;
using Xunit;

namespace App.Tests.Protocol
{
    public class ProtocolTests
    {
        private static ProtobufMessageSerializer Serializer(params IProtobufTypesMapModule[] modules) =>
            new ProtobufMessageSerializer(new ProtobufTypesMap(modules));

        [Fact]
        public void Request_written_with_its_payload_type_reads_back_through_the_map_into_the_same_contract()
        {
            var serializer = Serializer(new CSBlotterAmqpMessagesMapModule(), new HubCloudMessagesMapModule());
            var request = new ProtoHubCloudGetReq { Key = "watchlist-7" };

            using var frame = serializer.Serialize(request);
            var read = Assert.IsType<ProtoHubCloudGetReq>(serializer.Deserialize(frame));

            Assert.Equal("watchlist-7", read.Key);
            Assert.Equal(request.Type, read.Type);
            Assert.Equal(ProtoHubCloudPayloadType.HUB_CLOUD_GET_REQ, read.PayloadType);
        }

        [Fact]
        public void Frame_whose_payload_type_no_module_knows_reads_as_null()
        {
            var writer = Serializer(new HubCloudMessagesMapModule());
            var reader = Serializer(new CSBlotterAmqpMessagesMapModule());

            using var frame = writer.Serialize(new ProtoHubCloudGetReq { Key = "k" });

            Assert.Null(new ProtobufTypesMap(new IProtobufTypesMapModule[] { new CSBlotterAmqpMessagesMapModule() })
                .TryGetProtoTypeFor((uint) ProtoHubCloudPayloadType.HUB_CLOUD_GET_REQ));
            Assert.Null(reader.Deserialize(frame));
        }

        [Fact]
        public void Day_of_week_maps_both_ways_and_none_stands_for_no_day()
        {
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                Assert.Equal(day, day.ToProtoDayOfWeek().ToNullableDayOfWeek());
            }

            Assert.Equal(ProtoDayOfWeek.NONE, ((DayOfWeek?) null).ToProtoDayOfWeek());
            Assert.Null(ProtoDayOfWeek.NONE.ToNullableDayOfWeek());
            Assert.Throws<ArgumentException>(() => ((ProtoDayOfWeek) 42).ToNullableDayOfWeek());
            Assert.Throws<ArgumentException>(() => ((DayOfWeek) 42).ToProtoDayOfWeek());
        }

        [Fact]
        public void Unset_numeric_field_reads_as_null()
        {
            Assert.Null(5.ToIntIfSpecified(false));
            Assert.Equal(5, 5.ToIntIfSpecified(true));
            Assert.Null(5L.ToLongIfSpecified(false));
            Assert.Equal(5L, 5L.ToLongIfSpecified(true));
        }
    }
}
