using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Stubs;
using Valtabex.Communication.SerialPort;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.HoistParser;
using Xunit;

namespace Valtabex.Tests
{
    using Message = Valtabex.Message.Hoist.Message;

    /// <summary>
    /// The Message part joined as the developer tools' connection (GHxConnectionManager, in the Workbench) joins it:
    /// SerialPortHandler -> MessageObserver -> CommunicationWrapper, the wrapper's messages to its observers.
    /// </summary>
    public class DevToolsTests
    {
        [Fact]
        public void A_message_the_factory_makes_from_its_name_is_answered_and_the_response_comes_back_parsed()
        {
            var state = HoistState.DefaultThirdGen();
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            using var wrapper = Open(pair.PortA, out _);

            // The factory builds the request from a message name and a destination given as a
            // string, and supplies the response type that SendAndWait waits for.
            var message = GHxMessageFactory.Instance.CreateMessage("MESS_GETHOISTSERIAL", "Master_MS1");
            var response = wrapper.SendAndWait(message.Request, message.ResponseType);

            var serial = Assert.IsType<GetHoistSerialResponse>(response);
            Assert.Equal(state.SoftwareLabel, serial.SerialNo);
        }

        [Fact]
        public void Polling_raw_adc_hands_the_hoists_adc_values_to_the_observers()
        {
            var state = HoistState.DefaultMpc();
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            using var wrapper = Open(pair.PortA, out var received);
            // HoistADCDataLogger.Start: to the scale board (ScaleHandlerLeader.Address; on an MPC hoist the MPC).
            var message = new RawAdcMessage(DestinationAddress.Mpc_Leader);

            wrapper.SendAndWait(message, typeof(RawAdcResponse));
            state.RawAdc[DestinationAddress.Mpc_Leader] = (-700000, 3);
            wrapper.SendAndWait(message, typeof(RawAdcResponse));

            // The wrapper hands a message to its observers just after it wakes the waiting sender.
            SpinWait.SpinUntil(() => Count(received) == 2, 2000);
            // SpinUntil above gives up silently after 2000 ms, so a message that never reached the
            // observers makes the count assertion fail rather than the wait.
            var readings = received.FindAll(m => m is RawAdcResponse).ConvertAll(m => (RawAdcResponse)m);
            Assert.Equal(2, readings.Count);
            // The Collector keeps arrival order, so index 0 holds the first poll's reading.
            Assert.Equal((98000, -31000), (readings[0].Adc1, readings[0].Adc2));
            Assert.Equal((-700000, 3), (readings[1].Adc1, readings[1].Adc2));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void A_request_nothing_answers_ends_in_the_wrappers_timeout(bool afterCorruptTelegram)
        {
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, HoistState.DefaultThirdGen());
            using var wrapper = Open(pair.PortA, out _);
            // When the flag is set, the wrapper has already seen a parser error before the request
            // goes out, and the outcome must still be the same timeout.
            if (afterCorruptTelegram)
            {
                // An earlier telegram spoilt on the line (its checksum does not match): the parser tells the wrapper (OnError).
                var spoilt = new GetHoistSerialResponse(DestinationAddress.Service_PC, SourceAddress.Master_MS1, "SN1").MessageBytes.ToArray();
                // Flipping the low bit of one byte near the end keeps the telegram's length but
                // breaks its checksum match.
                spoilt[spoilt.Length - 3] ^= 0x01;
                File.WriteAllBytes(pair.PortB, spoilt);
                // The pause lets the corrupt bytes reach the parser, and fail there, before the
                // request is sent.
                Thread.Sleep(200);
            }

            // No board answers at Slave_MS2 on this hoist.
            var message = GHxMessageFactory.Instance.CreateMessage("MESS_RAWADC", DestinationAddress.Slave_MS2);
            // The third argument shortens the wrapper's wait. With no answer, the wrapper returns
            // an EmptyMessage instead of throwing.
            var response = wrapper.SendAndWait(message.Request, message.ResponseType, 200);

            var empty = Assert.IsType<EmptyMessage>(response);
            Assert.Equal(EmptyMessageError.NoResponse, empty.Error);
        }

        /// <summary>
        /// Takes the same lock as Collector.OnNext, so the count is never read in the middle of an
        /// Add.
        /// </summary>
        private static int Count(List<Message> received)
        {
            lock (received)
            {
                return received.Count;
            }
        }

        /// <summary>
        /// The MessageObserver subscribes the wrapper to the telegrams parsed from the port. The
        /// Collector joins afterwards, so it sees only what the wrapper hands on. The received list
        /// is the Collector's own list and keeps filling while the test runs.
        /// </summary>
        private static CommunicationWrapper Open(string port, out List<Message> received)
        {
            var serialPort = new SerialPortHandler(port);
            var wrapper = new CommunicationWrapper(serialPort);
            new MessageObserver(serialPort).Subscribe(wrapper);
            var observer = new Collector();
            wrapper.Subscribe(observer);
            received = observer.Messages;
            return wrapper;
        }

        /// <summary>
        /// Errors and completion are ignored, so only messages the wrapper hands on leave a trace
        /// in the list.
        /// </summary>
        private sealed class Collector : IObserver<Message>
        {
            public List<Message> Messages { get; } = new List<Message>();

            public void OnNext(Message value)
            {
                lock (Messages)
                {
                    Messages.Add(value);
                }
            }

            public void OnError(Exception error)
            {
            }

            public void OnCompleted()
            {
            }
        }
    }
}
