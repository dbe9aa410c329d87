/*
 * Checks the protobuf message layer end to end. A message is serialized into a send buffer, and
 * the written bytes are copied into a received message the way the channel would copy them. The
 * serializer then turns that frame back into a typed contract, finding the type through the
 * payload-type map. The serializer either comes from a container with the server, CId and
 * JavaMirror modules registered, or is built by hand over a chosen set of map modules, and that
 * set decides which payload codes can be read back. The remaining tests cover the map's round trip
 * from code to type and small conversion extensions for days, entry prices and optional numbers.
 */
using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Services;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Extensions;
using Core.Container;
using Core.Container.Build;
using Xunit;

namespace App.Tests.Protocol
{
    public class ProtocolTests
    {
        // What the channel does: the bytes sent arrive as a received message.
        private static ReceivedBytesMessage Transmit(SendBytesMessage sent)
        {
            using (sent)
            {
                return new ReceivedBytesMessage(PooledBuffer.Copy(new ReadOnlySpan<byte>(sent.Buffer.Bytes, 0, sent.Buffer.Length)));
            }
        }

        /// <summary>
        /// Each call builds a new container from the three assembly modules, so tests share no
        /// serializer. The resolved serializer can read only the payload types that these modules
        /// map.
        /// </summary>
        private static ProtobufMessageSerializer SerializerFromContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.JavaMirror.AssemblyModule());
            return builder.Build().Resolve<ProtobufMessageSerializer>();
        }

        [Fact]
        public void Request_written_with_its_payload_type_reads_back_through_the_map_into_the_same_contract()
        {
            var serializer = SerializerFromContainer();
            var request = new ProtoTraderAuthReq { Login = 1234567, PasswordHash = "5f4dcc3b", BrokerName = "demo", ApplicationType = "droid" };

            using var frame = Transmit(serializer.Serialize(request));
            // Assert.IsType checks that the map chose ProtoTraderAuthReq for the frame's payload
            // code, and it casts the result for the field checks that follow.
            var read = Assert.IsType<ProtoTraderAuthReq>(serializer.Deserialize(frame));

            Assert.Equal(1234567, read.Login);
            Assert.Equal("5f4dcc3b", read.PasswordHash);
            Assert.Equal("demo", read.BrokerName);
            Assert.Equal("droid", read.ApplicationType);
            // PlantId was never set on the request, so it must still be unset after the round trip
            // rather than come back as a written default.
            Assert.False(read.ShouldSerializePlantId());
            Assert.Equal(ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ, read.PayloadType);

            // A second frame from a different message family checks that the same serializer also
            // reads types registered by another module.
            using var hubFrame = Transmit(serializer.Serialize(new ProtoHubCloudGetReq { Key = "watchlist-7" }));
            Assert.Equal("watchlist-7", Assert.IsType<ProtoHubCloudGetReq>(serializer.Deserialize(hubFrame)).Key);
        }

        [Fact]
        public void Every_mapped_message_names_a_payload_type_that_maps_back_to_it()
        {
            // The map is built directly from five modules instead of the container, covering the
            // CS, CID, hub cloud, common and JavaMirror message sets.
            var map = new ProtobufTypesMap(new IProtobufTypesMapModule[]
            {
                new CSMessagesMapModule(), new CIDMessagesMapModule(), new HubCloudMessagesMapModule(), new CommonMessagesMapModule(),
                new Core.Connection.Protobuf.JavaMirror.Messages.JMMessagesMapModule()
            });
            var checkedTypes = 0;
            // Probes every code from 1 up to 1,199,999 and skips codes with no type or with a type
            // that lacks IHasPayloadType. For each remaining type, the PayloadType of a new
            // instance must map back to that same type, and a failure message names both types.
            for (uint code = 1; code < 1200000; code++)
            {
                var type = map.TryGetProtoTypeFor(code);
                if (type == null || !typeof(IHasPayloadType).IsAssignableFrom(type)) continue;
                // Activator.CreateInstance requires a public parameterless constructor on every
                // mapped type that carries a payload type.
                var own = ((IHasPayloadType) Activator.CreateInstance(type)).PayloadType;
                Assert.True(map.TryGetProtoTypeFor(own) == type, $"{type.Name}: {own} maps to {map.TryGetProtoTypeFor(own)?.Name}");
                checkedTypes++;
            }

            // The lower bound on checked types keeps the loop from passing when no mapped type was
            // reached at all.
            Assert.True(checkedTypes > 900);
        }

        [Fact]
        public void Frame_whose_payload_type_no_module_knows_reads_as_null()
        {
            var writer = SerializerFromContainer();
            // The writer knows every module, but the reader knows only the hub cloud and
            // CSBlotterAmqp modules. The auth request's payload code therefore has no type on the
            // reading side.
            var reader = new ProtobufMessageSerializer(new ProtobufTypesMap(new IProtobufTypesMapModule[] { new HubCloudMessagesMapModule(), new CSBlotterAmqpMessagesMapModule() }));

            using var frame = Transmit(writer.Serialize(new ProtoTraderAuthReq { Login = 1, PasswordHash = "x" }));

            // Confirms the premise first: the blotter module has no type for the auth request's
            // code, so the null below comes from the unknown code.
            Assert.Null(new CSBlotterAmqpMessagesMapModule().TryGetProtoTypeFor((uint) ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ));
            // An unknown payload code makes Deserialize return null instead of throwing.
            Assert.Null(reader.Deserialize(frame));
        }

        [Fact]
        public void Day_of_week_maps_both_ways_and_none_stands_for_no_day()
        {
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Every DayOfWeek value must come back unchanged after converting to
                // ProtoDayOfWeek and back.
                Assert.Equal(day, day.ToProtoDayOfWeek().ToNullableDayOfWeek());
            }

            // NONE is the proto value for a null day in both directions. Values outside either
            // enum, such as 42, throw ArgumentException instead of becoming NONE or null.
            Assert.Equal(ProtoDayOfWeek.NONE, ((DayOfWeek?) null).ToProtoDayOfWeek());
            Assert.Null(ProtoDayOfWeek.NONE.ToNullableDayOfWeek());
            Assert.Throws<ArgumentException>(() => ((ProtoDayOfWeek) 42).ToNullableDayOfWeek());
            Assert.Throws<ArgumentException>(() => ((DayOfWeek) 42).ToProtoDayOfWeek());
        }

        [Fact]
        public void Entry_price_is_the_stop_price_when_set_else_the_limit_price_else_zero()
        {
            // With no prices the entry price is 0. With only a limit of 1.25 it is 1.25. With a
            // stop of 1.5 also set, the stop wins and the result is 1.5.
            Assert.Equal(0, new ProtoOrder().GetEntryPrice());
            Assert.Equal(1.25, new ProtoOrder { LimitPrice = 1.25 }.GetEntryPrice());
            Assert.Equal(1.5, new ProtoOrder { LimitPrice = 1.25, StopPrice = 1.5 }.GetEntryPrice());
        }

        [Fact]
        public void Unset_numeric_field_reads_as_null()
        {
            // The flag tells whether the field was present. When it is false the result is null
            // whatever the stored value, here 5 or 5L.
            Assert.Null(5.ToIntIfSpecified(false));
            Assert.Equal(5, 5.ToIntIfSpecified(true));
            Assert.Null(5L.ToLongIfSpecified(false));
        }
    }
}
