/*
 * Carries a snapshot of the lift's state in eleven fields: three enum states written as single
 * bytes, a load in watts, a load in grams, a position, and five flags. The building constructor
 * appends the fields to a DataArrayCreator in a fixed sequence, sets each property from the same
 * argument, then stores the payload and calls CreateMessage. The parsing constructor walks a
 * DataArrayConsumer through the same sequence. The order and width of every field is the contract
 * between the two constructors, and ToString prints them in that order.
 */
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_LIFT_STATUS)]
    [MessageCode(MessageType.SC_MESSAGE_GET_LIFT_STATUS)]
    public class GetLiftStatusResponse : Message
    {
        public MotorHandlerState MotorHandlerState { get; }
        public MotorHandlerStatus MotorHandlerStatus { get; }
        public MotorControllerState MotorControllerState { get; }
        public ushort LoadWatt { get; }
        public uint LoadGramFromWatt { get; }
        public bool Overloaded { get; }
        public ushort PositionMm { get; }
        public bool TurboCanActivate { get; }
        public bool TurboMustAbort { get; }
        public bool StrapIsTopSwitchActivated { get; }
        public bool StrapIsLoaded { get; }
        /// <summary>
        /// The argument order is the encoding order, so adding a field means inserting an Add call
        /// here and a matching Get at the same place below.
        /// </summary>
        public GetLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, MotorHandlerState MotorHandlerState, MotorHandlerStatus MotorHandlerStatus, MotorControllerState MotorControllerState, ushort LoadWatt, uint LoadGramFromWatt, bool Overloaded, ushort PositionMm, bool TurboCanActivate, bool TurboMustAbort, bool StrapIsTopSwitchActivated, bool StrapIsLoaded)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LIFT_STATUS, TelegramType);

            // Each enum is narrowed to a byte, so only its low 8 bits are sent. An enum value of
            // 260 would arrive as 4.
            data.AddByte((byte)MotorHandlerState);
            this.MotorHandlerState = MotorHandlerState;
            data.AddByte((byte)MotorHandlerStatus);
            this.MotorHandlerStatus = MotorHandlerStatus;
            data.AddByte((byte)MotorControllerState);
            this.MotorControllerState = MotorControllerState;
            // LoadWatt is a 16-bit word, while LoadGramFromWatt below is a 32-bit double word.
            // Swapping their widths would shift every later field.
            data.AddWord(LoadWatt);
            this.LoadWatt = LoadWatt;
            data.AddDoubleWord(LoadGramFromWatt);
            this.LoadGramFromWatt = LoadGramFromWatt;
            // The five flags are each written with AddBool in the same order as their properties,
            // and are read back one by one.
            data.AddBool(Overloaded);
            this.Overloaded = Overloaded;
            data.AddWord(PositionMm);
            this.PositionMm = PositionMm;
            data.AddBool(TurboCanActivate);
            this.TurboCanActivate = TurboCanActivate;
            data.AddBool(TurboMustAbort);
            this.TurboMustAbort = TurboMustAbort;
            data.AddBool(StrapIsTopSwitchActivated);
            this.StrapIsTopSwitchActivated = StrapIsTopSwitchActivated;
            data.AddBool(StrapIsLoaded);
            this.StrapIsLoaded = StrapIsLoaded;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        /// <summary>
        /// Decodes a received status payload without calling CreateMessage.
        /// </summary>
        public GetLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // The bytes are cast back to each enum as received, so a code with no named member
            // still produces a value that ToString prints as a number.
            MotorHandlerState = (MotorHandlerState)data.GetByte();
            MotorHandlerStatus = (MotorHandlerStatus)data.GetByte();
            MotorControllerState = (MotorControllerState)data.GetByte();
            LoadWatt = data.GetWord();
            // GetDoubleWord pairs with AddDoubleWord. Reading it as a word would misalign
            // Overloaded, PositionMm and all four later flags.
            LoadGramFromWatt = data.GetDoubleWord();
            Overloaded = data.GetBool();
            PositionMm = data.GetWord();
            TurboCanActivate = data.GetBool();
            TurboMustAbort = data.GetBool();
            StrapIsTopSwitchActivated = data.GetBool();
            StrapIsLoaded = data.GetBool();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"MotorHandlerState: {MotorHandlerState}, " +
                $"MotorHandlerStatus: {MotorHandlerStatus}, " +
                $"MotorControllerState: {MotorControllerState}, " +
                $"LoadWatt: {LoadWatt}, " +
                $"LoadGramFromWatt: {LoadGramFromWatt}, " +
                $"Overloaded: {Overloaded}, " +
                $"PositionMm: {PositionMm}, " +
                $"TurboCanActivate: {TurboCanActivate}, " +
                $"TurboMustAbort: {TurboMustAbort}, " +
                $"StrapIsTopSwitchActivated: {StrapIsTopSwitchActivated}, " +
                $"StrapIsLoaded: {StrapIsLoaded}";
        }
    }
}
