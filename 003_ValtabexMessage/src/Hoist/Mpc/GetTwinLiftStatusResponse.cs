/*
 * Reports a lift state, load readings, a position and a set of status flags as an MPC response to
 * MPC_MESSAGE_GET_TWIN_LIFT_STATUS. The encoding constructor appends thirteen fields to a
 * DataArrayCreator and calls CreateMessage, and the decoding constructor pulls the same fields
 * from a DataArrayConsumer. The payload carries no field names, so both constructors must list the
 * fields in exactly the same order, using Add and Get calls of matching width.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetTwinLiftStatusResponse : Message
    {
        public LiftState LiftState { get; }
        public ushort LoadWatt { get; }
        public uint LoadGramFromWatt { get; }
        public uint LoadGram { get; }
        public bool Overloaded { get; }
        public ushort PositionMm { get; }
        public bool TachoStuck { get; }
        public bool WrongDirectionDetected { get; }
        public bool TurboCanActivate { get; }
        public bool TurboMustAbort { get; }
        public bool StrapIsTopSwitchActivated { get; }
        public bool StrapIsLoaded { get; }
        public bool AllLiftMotorsActive { get; }
        /// <summary>
        /// The parameter names match the properties, which is why each store uses this.; thirteen
        /// values are taken besides the two addresses.
        /// </summary>
        public GetTwinLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, LiftState LiftState, ushort LoadWatt, uint LoadGramFromWatt, uint LoadGram, bool Overloaded, ushort PositionMm, bool TachoStuck, bool WrongDirectionDetected, bool TurboCanActivate, bool TurboMustAbort, bool StrapIsTopSwitchActivated, bool StrapIsLoaded, bool AllLiftMotorsActive) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_TWIN_LIFT_STATUS, TelegramType);
            // LiftState is written as a single byte, so the (byte) cast keeps the enum value
            // unchanged only when it lies in 0–255.
            dataArrayCreator.AddByte((byte)LiftState);
            this.LiftState = LiftState;
            dataArrayCreator.AddWord(LoadWatt);
            this.LoadWatt = LoadWatt;
            // Two uint load values follow the ushort LoadWatt, LoadGramFromWatt first and then
            // LoadGram. Both have the same width, so swapping these lines here or in the decoder
            // would silently exchange the two values.
            dataArrayCreator.AddDoubleWord(LoadGramFromWatt);
            this.LoadGramFromWatt = LoadGramFromWatt;
            dataArrayCreator.AddDoubleWord(LoadGram);
            this.LoadGram = LoadGram;
            dataArrayCreator.AddBool(Overloaded);
            this.Overloaded = Overloaded;
            dataArrayCreator.AddWord(PositionMm);
            this.PositionMm = PositionMm;
            // The remaining seven flags are all bools and equally interchangeable in the payload,
            // so their order here and in the decoder must stay identical.
            dataArrayCreator.AddBool(TachoStuck);
            this.TachoStuck = TachoStuck;
            dataArrayCreator.AddBool(WrongDirectionDetected);
            this.WrongDirectionDetected = WrongDirectionDetected;
            dataArrayCreator.AddBool(TurboCanActivate);
            this.TurboCanActivate = TurboCanActivate;
            dataArrayCreator.AddBool(TurboMustAbort);
            this.TurboMustAbort = TurboMustAbort;
            dataArrayCreator.AddBool(StrapIsTopSwitchActivated);
            this.StrapIsTopSwitchActivated = StrapIsTopSwitchActivated;
            dataArrayCreator.AddBool(StrapIsLoaded);
            this.StrapIsLoaded = StrapIsLoaded;
            dataArrayCreator.AddBool(AllLiftMotorsActive);
            this.AllLiftMotorsActive = AllLiftMotorsActive;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetTwinLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Casting the byte back to LiftState does not check that it names a defined member; an
            // unknown value is kept and shows as a number in ToString.
            LiftState = (LiftState)dataArrayConsumer.GetByte();
            LoadWatt = dataArrayConsumer.GetWord();
            LoadGramFromWatt = dataArrayConsumer.GetDoubleWord();
            LoadGram = dataArrayConsumer.GetDoubleWord();
            Overloaded = dataArrayConsumer.GetBool();
            PositionMm = dataArrayConsumer.GetWord();
            TachoStuck = dataArrayConsumer.GetBool();
            WrongDirectionDetected = dataArrayConsumer.GetBool();
            TurboCanActivate = dataArrayConsumer.GetBool();
            TurboMustAbort = dataArrayConsumer.GetBool();
            StrapIsTopSwitchActivated = dataArrayConsumer.GetBool();
            StrapIsLoaded = dataArrayConsumer.GetBool();
            AllLiftMotorsActive = dataArrayConsumer.GetBool();
        }
        
        public override string ToString()
        {
            // Produces a single line listing all thirteen fields after the base text, each as
            // "Name: value", with bools shown as True or False.
            return $"{base.ToString()}" + ", " + $"LiftState: {LiftState}, " + $"LoadWatt: {LoadWatt}, " + $"LoadGramFromWatt: {LoadGramFromWatt}, " + $"LoadGram: {LoadGram}, " + $"Overloaded: {Overloaded}, " + $"PositionMm: {PositionMm}, " + $"TachoStuck: {TachoStuck}, " + $"WrongDirectionDetected: {WrongDirectionDetected}, " + $"TurboCanActivate: {TurboCanActivate}, " + $"TurboMustAbort: {TurboMustAbort}, " + $"StrapIsTopSwitchActivated: {StrapIsTopSwitchActivated}, " + $"StrapIsLoaded: {StrapIsLoaded}, " + $"AllLiftMotorsActive: {AllLiftMotorsActive}";
        }
    }
}
