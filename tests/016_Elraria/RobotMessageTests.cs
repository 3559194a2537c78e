using System;
using System.Linq;
using System.Reflection;
using Elraria.Api;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Xunit;

namespace Tests.Elraria
{
    public class RobotMessageTests
    {
        // The stand command as SpotController.stand() builds it.
        private static RobotCommandRequest standRequest()
        {
            return new RobotCommandRequest
            {
                Header = new RequestHeader { ClientName = "JobWalkApp", RequestTimestamp = Timestamp.FromDateTime(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc)) },
                Lease = new Lease { Resource = "body", Epoch = "e1", Sequence = { 1, 2 } },
                Command = new RobotCommand
                {
                    MobilityCommand = new MobilityCommand.Types.Request { StandRequest = new StandCommand.Types.Request() }
                },
                ClockIdentifier = "clock-1"
            };
        }

        [Fact]
        public void standCommandRoundTripsThroughBytesAndJson()
        {
            var request = standRequest();
            var parsed = RobotCommandRequest.Parser.ParseFrom(request.ToByteArray());
            Assert.Equal(request, parsed);
            Assert.Equal(MobilityCommand.Types.Request.CommandOneofCase.StandRequest, parsed.Command.MobilityCommand.CommandCase);

            // JSON goes through the descriptors (robot_command.proto's holder from 016 binding the
            // classes built from stubs/Elraria), so this runs their static setup.
            var json = JsonFormatter.Default.Format(request);
            Assert.Contains("\"clockIdentifier\": \"clock-1\"", json);
            Assert.Equal(request, JsonParser.Default.Parse<RobotCommandRequest>(json));
            Assert.Equal("bosdyn.api.RobotCommandRequest", RobotCommandRequest.Descriptor.FullName);
        }

        [Fact]
        public void navigateMissionNodeUnpacksAfterARoundTrip()
        {
            // The one-node mission SpotController.moveToLocation loads.
            var navigate = new global::Elraria.Api.Mission.ElrariaNavigateTo
            {
                DestinationWaypointId = "wp-7",
                ServiceName = "graph-nav-service",
                Host = "localhost",
                TravelParams = new global::Elraria.Api.GraphNav.TravelParams
                {
                    VelocityLimit = new SE2VelocityLimit { MaxVel = new SE2Velocity { Linear = new Vec2 { X = 1, Y = 0.3 }, Angular = 0.6 } },
                    IgnoreFinalYaw = true,
                    MaxDistance = 2
                }
            };
            var request = new global::Elraria.Api.Mission.LoadMissionRequest
            {
                Root = new global::Elraria.Api.Mission.Node { Impl = Any.Pack(navigate) }
            };
            var parsed = global::Elraria.Api.Mission.LoadMissionRequest.Parser.ParseFrom(request.ToByteArray());
            Assert.True(parsed.Root.Impl.Is(global::Elraria.Api.Mission.ElrariaNavigateTo.Descriptor));
            var unpacked = parsed.Root.Impl.Unpack<global::Elraria.Api.Mission.ElrariaNavigateTo>();
            Assert.Equal(navigate, unpacked);
            Assert.Equal(0.3, unpacked.TravelParams.VelocityLimit.MaxVel.Linear.Y);
        }

        [Fact]
        public void everyRobotApiDescriptorBuilds()
        {
            var holders = typeof(RobotCommandRequest).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("Elraria.Api") && t.Name.EndsWith("Reflection"))
                .ToList();
            Assert.NotEmpty(holders);
            foreach (var holder in holders)
            {
                var file = (FileDescriptor)holder.GetProperty("Descriptor").GetValue(null);
                Assert.NotNull(file);
                foreach (var message in file.MessageTypes)
                    checkBinding(message);
            }
        }

        // Each class a descriptor binds must answer that same descriptor, else its index in the
        // holder and in the class disagree.
        private static void checkBinding(MessageDescriptor message)
        {
            if (message.ClrType == null) return;
            var own = (MessageDescriptor)message.ClrType.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            Assert.Equal(message.FullName, own.FullName);
            foreach (var nested in message.NestedTypes)
                checkBinding(nested);
        }
    }
}
