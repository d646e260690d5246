// Stand-in for the hoist: the state the production (PTA) screens read: the serial number of the motorsafety board that the
// motorsafety scan reads (24 characters: manufacturer code, EAN, ..., board number from position 19).
namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The serial number of the motorsafety board (GetSerialResponse.SerialNo).</summary>
        public string BoardSerial { get; set; } = "339-400303-0815202500042";
    }
}
