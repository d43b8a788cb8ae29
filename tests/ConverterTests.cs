/*
 * Tests that run the TCP client and server converters against a FakeDevice on the loopback, and
 * use Wait.Until to wait for polled register values to reach a controller's recent_data. Each test
 * builds a converter whose controllers read 50 holding registers from address 200, starts it, and
 * stops it in a finally so its sockets and loops are released even when an assertion fails.
 * Between them they check connecting, reporting a controller that stops replying against
 * MaxNoReplyCount, the order of queued write commands relative to polls, and the refusal of
 * replies whose CRC is spoiled.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Xunit;

namespace Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// The same key is given to the converter's controllers and to FakeDevice.Add, so both
        /// sides describe the same virtual controller and the test can expect a known first
        /// register value.
        /// </summary>
        const string UnitCooler = "UCDDC2011SV260001"; // register 200 of this virtual controller reads 240

        /// <summary>
        /// Builds a client converter aimed at the device's listening port. For each ID it adds a
        /// controller covering registers 200 to 299, then a poll that reads 50 of them from 200.
        /// </summary>
        static TCPClientConverter ClientFor(FakeDevice device, params byte[] ids)
        {
            TCPClientConverter converter = new TCPClientConverter
            {
                ID = 1,
                IP = "127.0.0.1",
                Port = device.Port,
                PollingCycle = 60,
                RecvEventRaiseDelay = 15,
            };
            foreach (byte id in ids)
            {
                converter.AddController(new Controller { ID = id, ProtocolKey = UnitCooler, StartTagAddress = 200, EndTagAddress = 299 });
                converter.AddPollingData(ConverterBase.MakeReadHoldingRegisters(id, 200, 50));
            }
            return converter;
        }

        [Fact]
        public void TcpClientConverter_PollsADeviceAndTheReplyReachesRecentData()
        {
            using (FakeDevice device = new FakeDevice().Add(1, UnitCooler).Listen())
            {
                TCPClientConverter converter = ClientFor(device, 1);
                // Taken before Start so that the Wait.Until lambda below reads this same
                // controller object.
                Controller controller = converter.controllers[1];
                try
                {
                    Assert.True(converter.Start());
                    // Wait.Until gives up after its default 5000 ms and returns false, so a
                    // converter that never gets data fails the test instead of hanging it.
                    Assert.True(Wait.Until(() => controller.recent_data[0] == 240));
                    Assert.True(controller.IsConnected);
                    // 3 + 50 * 2 = 103: address, function and byte count, then two bytes for each
                    // of the 50 registers, with no room for the two CRC bytes.
                    Assert.Equal(3 + 50 * 2, controller.byte_recent_data.Length);
                }
                finally { converter.Stop(); }
            }
        }

        [Fact]
        public void TcpServerConverter_AcceptsADeviceAndPollsThroughIt()
        {
            // The device can connect only after Start has returned true, because
            // FakeDevice.Connect opens its socket synchronously and needs the converter to be
            // listening on this port.
            TCPServerConverter converter = new TCPServerConverter { ID = 2, Port = Wait.FreePort(), PollingCycle = 60 };
            converter.AddController(new Controller { ID = 3, ProtocolKey = UnitCooler, StartTagAddress = 200, EndTagAddress = 299 });
            converter.AddPollingData(ConverterBase.MakeReadHoldingRegisters(3, 200, 50));
            try
            {
                Assert.True(converter.Start());
                using (FakeDevice device = new FakeDevice().Add(3, UnitCooler).Connect(converter.Port))
                {
                    Assert.True(Wait.Until(() => converter.controllers[3].recent_data[0] == 240));
                    // Every frame the device received is addressed to unit 3 and uses function
                    // 0x03, so the server converter sent nothing but polls.
                    Assert.True(device.Received.All(f => f[0] == 3 && f[1] == 0x03));
                }
            }
            finally { converter.Stop(); }
        }

        [Fact]
        public void AControllerThatStopsAnsweringIsReportedAndAReplyResetsItsCount()
        {
            using (FakeDevice device = new FakeDevice().Add(1, UnitCooler).Add(7, UnitCooler).Listen())
            {
                // Unit 7 stays known to the device but is silenced: its requests are still
                // recorded, but never answered, while unit 1 answers normally.
                device.Silent.Add(7);
                TCPClientConverter converter = ClientFor(device, 1, 7);
                converter.MaxNoReplyCount = 3;
                List<byte> reported = new List<byte>();
                // The handler and the test's checks share this list, so every access takes its
                // lock.
                converter.OnNoReplyController += (s, e) => { lock (reported) reported.Add(e.mController.ID); };
                try
                {
                    Assert.True(converter.Start());
                    Assert.True(Wait.Until(() => { lock (reported) return reported.Contains(7); }));

                    Controller silent = converter.controllers[7];
                    Controller answering = converter.controllers[1];
                    Assert.False(silent.IsConnected);
                    // By the time unit 7 is reported, its miss count is expected to have passed
                    // the limit of 3, and it is shown as disconnected.
                    Assert.True(silent.NoReplyCount > 3);
                    Assert.True(answering.IsConnected);
                    // Unit 1 is polled in the same passes but answers every time, so each reply
                    // keeps its count at one or below and it is never reported.
                    Assert.True(answering.NoReplyCount <= 1);
                    lock (reported) Assert.DoesNotContain((byte)1, reported);
                }
                finally { converter.Stop(); }
            }
        }

        [Fact]
        public void QueuedCommandsGoOutOneBeforeEachPollAndTheNextPollSeesTheirEffect()
        {
            using (FakeDevice device = new FakeDevice().Add(1, UnitCooler).Listen())
            {
                TCPClientConverter converter = ClientFor(device, 1);
                Controller controller = converter.controllers[1];
                try
                {
                    Assert.True(converter.Start());
                    // The first poll has to land before the writes are queued, so that the later
                    // values of registers 201 and 202 can only come from the commands.
                    Assert.True(Wait.Until(() => controller.recent_data[0] == 240));

                    byte[] first = ConverterBase.MakeWriteSingleRegister(1, 201, 123);
                    byte[] second = ConverterBase.MakeWriteSingleRegister(1, 202, 45);
                    converter.SendCommand(first);
                    converter.SendCommand(second);

                    // The virtual controller keeps the written values, so a later poll reads 123
                    // and 45 back at offsets 1 and 2.
                    Assert.True(Wait.Until(() => controller.recent_data[1] == 123 && controller.recent_data[2] == 45));

                    List<byte[]> frames = device.Received;
                    int a = frames.FindIndex(f => f.SequenceEqual(first));
                    int b = frames.FindIndex(f => f.SequenceEqual(second));
                    Assert.True(a >= 0 && b > a);
                    // one command per pass, then a poll: exactly one poll between the two commands
                    Assert.Equal(1, b - a - 1);
                    // The single frame between the two commands is a read-holding-registers poll
                    // (function 0x03).
                    Assert.Equal(0x03, frames[a + 1][1]);
                }
                finally { converter.Stop(); }
            }
        }

        [Fact]
        public void AReplyWithABadCrcIsRefused()
        {
            using (FakeDevice device = new FakeDevice().Add(1, UnitCooler).Listen())
            {
                // Every reply goes out with its last CRC byte flipped.
                device.SpoilCrc = true;
                TCPClientConverter converter = ClientFor(device, 1);
                converter.MaxNoReplyCount = 3;
                Controller controller = converter.controllers[1];
                int accepted = 0;
                bool noReply = false;
                converter.OnRecvControllerData += (s, e) => accepted++;
                converter.OnNoReplyController += (s, e) => noReply = true;
                try
                {
                    Assert.True(converter.Start());
                    Assert.True(Wait.Until(() => noReply));
                    // At least three replies did reach the converter, so the no-reply report comes
                    // from replies that were refused, not from silence.
                    Assert.True(device.Answered >= 3);
                    Assert.Equal(0, accepted);
                    // Since no reply was accepted, the first register keeps its initial 0 instead
                    // of 240.
                    Assert.Equal(0, controller.recent_data[0]);
                    Assert.False(controller.IsConnected);
                }
                finally { converter.Stop(); }
            }
        }
    }
}
