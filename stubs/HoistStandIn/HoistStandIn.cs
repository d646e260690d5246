// Stand-in for the hoist (a device that cannot be had here): it opens a serial port, reads each request the program
// sends with the project's own message parser and answers as the hoist's boards do, with the project's own message
// classes, from a HoistState. A board that is not in the state stays silent, as a missing board does.
using System;
using System.Collections.Generic;
using System.IO;
using Valtabex.Communication.ByteHandler.SerialPortByteHandler;
using Valtabex.Communication.SerialPort;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.MessageParser;
using Mpc = Valtabex.Message.Hoist.Mpc;
using Sc = Valtabex.Message.Hoist.Sc;

namespace Stubs
{
    public sealed partial class HoistStandIn : IDisposable
    {
        private const DestinationAddress Pc = DestinationAddress.Service_PC;

        private readonly SerialPortByteHandler port;
        private readonly MessageParser parser;
        private readonly object gate = new object();

        // Answers a ThirdGen board has acknowledged and hands out when the program polls it with a token.
        private readonly Dictionary<DestinationAddress, Message> polledAnswers = new Dictionary<DestinationAddress, Message>();

        public HoistStandIn(string portName, HoistState state)
        {
            State = state;
            port = new SerialPortByteHandler(portName, 115200);
            var opened = port.Open();
            if (opened != SerialPortHandler.OpenPortResult.OK)
            {
                port.Dispose();
                throw new IOException($"Cannot open {portName}: {opened}");
            }

            parser = new MessageParser(port);
            parser.MessageObservedEvent += OnMessage;
            parser.ErrorEvent += (source, error) => Log?.WriteLine($"unreadable telegram: {error.Message}");
        }

        public HoistState State { get; }

        /// <summary>Where each request and its answer are written, if set.</summary>
        public TextWriter Log { get; set; }

        public void Dispose()
        {
            port.Dispose();
        }

        private void OnMessage(object source, Message request)
        {
            lock (gate)
            {
                var answer = Answer(request);
                Log?.WriteLine($"{request} -> {(answer == null ? "(silent)" : answer.ToString())}");
                if (answer != null)
                {
                    parser.Send(answer);
                }
            }
        }

        private Message Answer(Message request)
        {
            // The program's ACK after a polled answer needs no answer; a board that is not there stays silent.
            if (request is AckMessage || request is NakMessage || !State.Modules.TryGetValue(request.DestinationAddress, out var module))
            {
                return null;
            }

            var from = (SourceAddress)(byte)request.DestinationAddress;
            switch (request)
            {
                // ThirdGen link: a system action is acknowledged at once and answered when the program polls with a token.
                case TokenMessage _:
                    return polledAnswers.Remove(request.DestinationAddress, out var polled) ? polled : new NakMessage();
                case SystemMessage m:
                    // Restart and jump-to-start run the firmware; the other actions lead to the state of the same number.
                    module.Mode = m.Type >= (byte)SystemAction.Assert ? (ModuleState)m.Type : ModuleState.Firmware;
                    polledAnswers[request.DestinationAddress] = new SystemMessage(Pc, from, m.Type);
                    return new AckMessage();
                case StatusTelegramMessage _:
                    return new StatusTelegramMessage(Pc, from, module.Mode == ModuleState.Firmware ? module.FirmwareVersion : module.BootloaderVersion, module.Mode);

                // ThirdGen boards (and the hand control on an MPC hoist)
                case GetVersionMessage _:
                    return new GetVersionResponse(Pc, from, module.FirmwareVersion);
                case GetEeParameterMessage m:
                    return State.EeParameters.TryGetValue(m.Parameter, out var value)
                        ? new GetEeParameterResponse(Pc, from, m.Parameter, value, value, 0, ushort.MaxValue)
                        : new GetEeParameterResponse(Pc, from, ushort.MaxValue, 0, 0, 0, 0);
                case GetParameterMessage m:
                    return new GetParameterResponse(Pc, from, m.Address, m.ParameterSet, new[] { m.ParameterSet == 0 ? State.SystemId : 0, 0, 0, 0, 0 });
                case GetHoistSerialMessage _:
                    return new GetHoistSerialResponse(Pc, from, State.SoftwareLabel);
                case SetHoistSerialMessage m:
                    State.SoftwareLabel = m.SerialNo;
                    return new SetHoistSerialResponse(Pc, from);
                case SetHoistIdMessage m:
                    State.HoistId = m.HoistId;
                    return new SetHoistIdResponse(Pc, from);
                case GetHoistIdMessage _:
                    return new GetHoistIdResponse(Pc, from, State.HoistId);

                // MPC
                case Mpc.GetProtocolVersionMessage _:
                    return new Mpc.GetProtocolVersionResponse(Pc, from, State.ProtocolMajor, State.ProtocolMinor, State.ProtocolRevision);
                case Mpc.GetHoistSettingsMessage _:
                    return new Mpc.GetHoistSettingsResponse(Pc, from, State.SwlKg, State.DualMotor, State.ProductType, State.StandbyTimeS, State.Twin);
                case Mpc.SetHoistSettingsMessage m:
                    (State.SwlKg, State.DualMotor, State.ProductType, State.StandbyTimeS, State.Twin) = (m.SwlKg, m.DualMotor, m.Type, m.StandbyTimeS, m.Twin);
                    return new Mpc.SetHoistSettingsResponse(Pc, from, State.SwlKg, State.DualMotor, State.ProductType, State.StandbyTimeS, State.Twin);
                case Mpc.GetMpcHardwareInfoMessage _:
                    return new Mpc.GetMpcHardwareInfoResponse(Pc, from, State.MpcBoardType, State.MdBasicPresent, State.MdAdvanced1Present, State.MdAdvanced2Present);
                case Mpc.GetWifiSettingsMessage _:
                    return new Mpc.GetWifiSettingsResponse(Pc, from, State.WiFiEnabled, State.WiFiTestEnabled, State.WiFiLocationDataEnabled, State.WiFiSendDataEnabled, State.WiFiExpirationDate);
                case Mpc.GetScaleSettingsMessage _:
                    return new Mpc.GetScaleSettingsResponse(Pc, from, State.ScaleType, State.ScaleExpirationDate);
                case Mpc.GetHorizontalSettingsMessage _:
                    return new Mpc.GetHorizontalSettingsResponse(Pc, from, State.HorizontalSpeedPct, State.HorizontalEnabled, State.HorizontalEnabled ? State.HorizontalNumberOfMotors : (byte)0);
                case Mpc.GetClmSettingsMessage _:
                    return new Mpc.GetClmSettingsResponse(Pc, from, State.ClmEnabled, State.ClmExpirationDate);
                case Mpc.GetTrainerSettingsMessage _:
                    return new Mpc.GetTrainerSettingsResponse(Pc, from, State.TrainerEnabled, State.TrainerMaxTrainingTimeS, State.TrainerExpirationDate);
                case Mpc.GetHoistProductInfoMessage _:
                    return new Mpc.GetHoistProductInfoResponse(Pc, from, State.SerialNumber, State.ProductNumber);
                case Mpc.GetMdFirmwareVersionMessage m when MdPresent(m.Board):
                    return new Mpc.GetMdFirmwareVersionResponse(Pc, from, m.Board, State.MdAppFirmwareVersion, State.MdBootFirmwareVersion);

                // SC
                case Sc.GetProtocolVersionMessage _:
                    return new Sc.GetProtocolVersionResponse(Pc, from, State.ProtocolMajor, State.ProtocolMinor, State.ProtocolRevision);
                case Sc.GetHoistSettingsMessage _:
                    return new Sc.GetHoistSettingsResponse(Pc, from, State.SwlKg, State.ProductType, State.StandbyTimeS);
                case Sc.GetProductionDataPart2Message _:
                    return new Sc.GetProductionDataPart2Response(Pc, from, 0, 1, 0, 1, 0, State.DualMotor);
                case Sc.GetHoistProductInfoMessage _:
                    return new Sc.GetHoistProductInfoResponse(Pc, from, State.SerialNumber, State.ProductNumber);
                case Sc.GetFirmwareVersionMessage _:
                    return new Sc.GetFirmwareVersionResponse(Pc, from, State.ScAppFirmwareVersion, State.ScBootFirmwareVersion);

                default:
                    return AnswerOfScreens(request, from, module);
            }
        }

        // The motor driver boards the MPC reaches: lift motor 1 (an advanced or a basic MD) and lift motor 2.
        private bool MdPresent(MdBoardAddress board) => board == MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_1
            ? State.MdAdvanced1Present || State.MdBasicPresent
            : board == MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_2 && State.MdAdvanced2Present;

        // The answers to the screens' requests stand in partial files beside this one (HoistStandIn.<Screen>.cs). An answer method
        // returns null when the request is not its.
        private static readonly Func<HoistStandIn, Message, SourceAddress, HoistModule, Message>[] screenAnswers =
        {
            AnswerInfo, AnswerService, AnswerInfoServiceThirdGen, AnswerWiFi, AnswerWiFiThirdGen, AnswerLicence, AnswerDevTools,
            AnswerUpdates, AnswerPta, AnswerMpcFirmware,
        };

        private Message AnswerOfScreens(Message request, SourceAddress from, HoistModule module)
        {
            foreach (var answer in screenAnswers)
            {
                var response = answer(this, request, from, module);
                if (response != null)
                {
                    return response;
                }
            }

            // The last resort, where no screen answers.
            return AnswerMpcSettings(this, request, from, module);
        }
    }
}
