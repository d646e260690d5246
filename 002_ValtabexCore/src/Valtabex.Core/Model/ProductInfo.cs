using System;

namespace Valtabex.Core.Model
{
    /// <summary>
    /// Generic productInfo container for typical information from messages like
    /// for instance HoistSerialNumber or ProductNumber
    /// </summary>
    public struct ProductInfo
    {
        public ulong? HoistSerialNumber;
        public uint? HoistProductNumber;
        public DateTime? HoistProductionDate;

        public ProductInfo(ulong? hoistSerialNumber=null, uint? hoistProductNumber=null, DateTime? hoistProductionDate = null)
        {
            HoistSerialNumber = hoistSerialNumber;
            HoistProductNumber =hoistProductNumber;
            HoistProductionDate =hoistProductionDate;
        }
    }
}
