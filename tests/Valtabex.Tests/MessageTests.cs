/*
 * Checks that hoist messages come through bytes and parsing unchanged, and tests a few parsing
 * paths on their own. The round-trip test sends each message from one MessageParser and receives
 * it on another over a connected pair of serial ports. It then compares the sent and received
 * messages as text built by Describe and Format. Other tests check that Link accepts a reply
 * raised while Send is still running, that WifiMessageParser joins SSID chunks, and that
 * Message.Parse rejects a telegram with one byte changed.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Communication.ByteHandler.SerialPortByteHandler;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.MessageParser;
using Valtabex.Message.WiFi;
using Xunit;
using HoistMessage = Valtabex.Message.Hoist.Message;
using Mpc = Valtabex.Message.Hoist.Mpc;
using Sc = Valtabex.Message.Hoist.Sc;
using Shared = Valtabex.Message.Hoist.SharedThirdGenMpc;
using ThirdGen = Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Tests
{
    public class MessageTests
    {
        private const DestinationAddress Hoist = DestinationAddress.Master_MS1;
        private const SourceAddress Pc = SourceAddress.Service_PC;

        /// <summary>
        /// Each row is a family label and a message, and the label is only shown when nothing
        /// arrives in time. The rows cover requests, responses, a message without data, and string
        /// and uint-array payloads.
        /// </summary>
        public static IEnumerable<object[]> Messages => new[]
        {
            new object[] { "ThirdGen request", new ThirdGen.GetParameterMessage(Hoist, 0x12, 2) },
            new object[] { "ThirdGen response", new ThirdGen.GetVersionResponse(Hoist, SourceAddress.Master_MS1, 0x0203) },
            new object[] { "ThirdGen serial request", new ThirdGen.SetSerialMessage(Hoist, "GH3-000042") },
            new object[] { "ThirdGen request without data", new ThirdGen.PauseMoveMessage(Hoist, Pc) },
            new object[] { "SharedThirdGenMpc request", new Shared.SetHoistIdMessage(Hoist, "ID-0042") },
            new object[] { "SharedThirdGenMpc response", new Shared.GetHoistSerialResponse(Hoist, SourceAddress.Master_MS1, "SN123456") },
            new object[] { "Mpc request", new Mpc.SetServiceSettingsMessage(DestinationAddress.Mpc_Leader, 1700000000, 1730000000, true, 1760000000) },
            new object[] { "Mpc response", new Mpc.GetServiceSettingsResponse(DestinationAddress.Service_PC, SourceAddress.Mpc_Leader, 1700000000, 1730000000, false, 1760000000) },
            new object[] { "Sc request", new Sc.SetStoredHeavyLiftsMessage(DestinationAddress.SimpleController, new uint[] { 7, 0x02020202 }) },
            new object[] { "Sc response", new Sc.GetStoredHeavyLiftsResponse(DestinationAddress.Service_PC, SourceAddress.SimpleController, new uint[] { 9, 0x01020304 }) },
            new object[] { "WiFi request", new WifiMessageSsid(Hoist, Pc, (byte)ControlByte.Write, "Ward 7") },
        };

        [Theory]
        [MemberData(nameof(Messages))]
        public void A_message_turned_into_bytes_parses_back_to_an_equal_message(string family, HoistMessage message)
        {
            // The parser on the serial link, as ProductHandler joins them, on each end of a socat pair.
            using var pair = new PseudoTerminalPair();
            using var sending = new SerialPortByteHandler(pair.PortA, 115200);
            using var receiving = new SerialPortByteHandler(pair.PortB, 115200);
            // The error handler and the message handler both add to the same collection. A parse
            // error is then taken as the received object and fails the IsType check at once,
            // instead of waiting out the timeout.
            var parsed = new BlockingCollection<object>();
            var parser = new MessageParser(receiving);
            parser.ErrorEvent += (s, e) => parsed.Add(e);
            parser.MessageObservedEvent += (s, m) => parsed.Add(m);
            sending.Open();
            receiving.Open();

            // A second parser on the sending port only turns the message into bytes and writes
            // them; only the receiving parser has handlers attached.
            new MessageParser(sending).Send(message);

            // Waits up to 5000 ms for the first item, whether it is a message or an error.
            Assert.True(parsed.TryTake(out var received, 5000), family);
            Assert.IsType(message.GetType(), received);
            Assert.Equal(Describe(message), Describe((HoistMessage)received));
        }

        [Fact]
        public void A_reply_that_comes_while_the_request_is_being_written_is_the_links_answer()
        {
            // The parser raises MessageObservedEvent inside Send itself, so the reply exists
            // before the write returns; Link must still take it as the answer to this request.
            var link = new Valtabex.Message.Link.Link(new AnsweringAtOnceParser());

            var response = link.Send(new ThirdGen.GetVersionMessage(Hoist));

            // AnsweringAtOnceParser always answers 0x0203, whatever request it is given.
            Assert.Equal(0x0203, Assert.IsType<ThirdGen.GetVersionResponse>(response).Version);
        }

        [Fact]
        public void WiFi_answer_chunks_are_joined_into_one_response()
        {
            // The first chunk carries Read alone and the second carries Read | Last. The expected
            // SSID shows the chunk texts are joined in list order.
            var chunks = new List<HoistMessage>
            {
                new WifiMessageSsid(DestinationAddress.Service_PC, SourceAddress.Master_Comm_Module, (byte)ControlByte.Read, "Valtabex-Ward-7-Second-"),
                new WifiMessageSsid(DestinationAddress.Service_PC, SourceAddress.Master_Comm_Module, (byte)(ControlByte.Read | ControlByte.Last), "Floor"),
            };

            var response = Assert.IsType<WifiResponseSsid>(Valtabex.Message.WiFiParser.WifiMessageParser.ParseMessage(chunks));
            Assert.Equal("Valtabex-Ward-7-Second-Floor", response.Ssid);
            Assert.Equal(SourceAddress.Master_Comm_Module, response.SourceAddress);
        }

        [Fact]
        public void A_telegram_whose_checksum_does_not_match_is_refused_by_the_parser()
        {
            var bytes = new ThirdGen.GetVersionResponse(Hoist, SourceAddress.Master_MS1, 0x0203).MessageBytes.ToList();
            // Changes one bit of one byte in a telegram built correctly; the test expects the
            // parser's exception message to name the checksum.
            bytes[bytes.Count - 3] ^= 0x01;

            var error = Assert.Throws<MessageParserException>(() => HoistMessage.Parse(bytes));
            Assert.Contains("Checksum", error.Message);
        }

        private static string Describe(HoistMessage message)
        {
            // Indexers are skipped because GetValue without index arguments throws for them, and
            // MessageBytes is left out of the comparison. Sorting by name keeps the text
            // independent of the order GetProperties returns.
            var values = message.GetType().GetProperties()
                .Where(p => p.Name != nameof(HoistMessage.MessageBytes) && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.Name)
                .Select(p => p.Name + "=" + Format(p.GetValue(message)));
            return string.Join("; ", values);
        }

        /// <summary>A link to a board that answers each request before the write returns.</summary>
        private sealed class AnsweringAtOnceParser : IMessageParser
        {
            public event MessageObservedEventHandler MessageObservedEvent;
            /// <summary>
            /// This parser never raises errors, so subscribing to ErrorEvent does nothing.
            /// </summary>
            public event MessageParserErrorEventHandler ErrorEvent { add { } remove { } }

            public void Send(HoistMessage message) =>
                MessageObservedEvent?.Invoke(this, new ThirdGen.GetVersionResponse(DestinationAddress.Service_PC, SourceAddress.Master_MS1, 0x0203));
        }

        /// <summary>
        /// Strings are kept out of the collection branch so they print as text rather than as
        /// characters. For example, uint[] { 9, 0x01020304 } becomes "[9,16909060]".
        /// </summary>
        private static string Format(object value) =>
            value is IEnumerable items && !(value is string)
                ? "[" + string.Join(",", items.Cast<object>()) + "]"
                : Convert.ToString(value);
    }
}
