/*
 * Wraps a 24-character label and reads hoist data from fixed positions: product digits at 0-7, a
 * three-digit serial part at 8-10, a yyyyMMdd production date at 11-18 and a five-digit serial
 * part at 19-23. One constructor takes the raw string; the other builds this layout from a
 * ProductInfo. The getters return 0 or null when the length is not 24 or parsing fails.
 */
using System;
using System.Globalization;
using System.Text;

namespace Valtabex.Core.Model
{
    public class SwLabel
    {
        private const int SwLabelLength = 24;

        public SwLabel(string swLabel)
        {
            _swLabel = swLabel;
        }

        /// <summary>
        /// Needs HoistProductionDate set, since .Value is read. Example: serial 12345678 pads to
        /// 0012345678; digits 2-4 (123) go before the date and digits 5-9 (45678) after it, so the
        /// two leading pad digits are dropped.
        /// </summary>
        public SwLabel(ProductInfo productInfo)
        {
            StringBuilder sb = new StringBuilder();
            string snStr = productInfo.HoistSerialNumber.ToString().PadLeft(10, '0');
            string dateStr = productInfo.HoistProductionDate.Value.ToString("yyyyMMdd");
            sb.Append(productInfo.HoistProductNumber.ToString().PadLeft(8, '0'));
            sb.Append(snStr.Substring(2, 3));
            sb.Append(dateStr);
            sb.Append(snStr.Substring(5));
            _swLabel = sb.ToString();
        }

        /// <summary>
        /// Labels dated on or after this date carry an eight-digit serial; earlier labels hold only
        /// the last five digits.
        /// </summary>
        private static readonly DateTime _m3Date = new DateTime(2016, 10, 1);

        public UInt64 GetSerialNumber()
        {
            if (_swLabel.Length != SwLabelLength)
            {
                return 0;
            }
            else
            {
                string snString;
                if (DateTime.TryParseExact(_swLabel.Substring(11, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime prodDate))
                {
                    // Continuing the example, a label dated on or after _m3Date yields 123 +
                    // 45678, that is 12345678.
                    if (prodDate >= _m3Date)
                    {
                        snString = _swLabel.Substring(8, 3) + _swLabel.Substring(19, 5);
                    }
                    else
                    {
                        snString = _swLabel.Substring(19, 5);
                    }
                }
                else
                {
                    // An unparsable date falls back to the eight-digit form.
                    snString = _swLabel.Substring(8, 3) + _swLabel.Substring(19, 5);
                }

                // A failed parse leaves sn at 0, and that 0 is returned.
                UInt64.TryParse(snString, out ulong sn);
                return sn;
            }
        }

        public DateTime? GetProductionDate()
        {
            if (_swLabel.Length != SwLabelLength)
            {
                return null;
            }
            else
            {
                // AssumeUniversal with AdjustToUniversal gives a result whose Kind is Utc.
                if (DateTime.TryParseExact(_swLabel.Substring(11, 8), "yyyyMMdd", null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime prodDate))
                {
                    return prodDate;
                }
                return null;
            }
        }
        public UInt32 GetProductNumber()
        {
            if (_swLabel.Length != SwLabelLength)
            {
                return 0;
            }
            else
            {

                // Reads only positions 2-7, so the first two of the eight product digits written
                // by the ProductInfo constructor are ignored.
                UInt32.TryParse(_swLabel.Substring(2, 6), out uint prodNumber);
                return prodNumber;
            }
        }

        /// <summary>
        /// Unlike the getters, this also rejects null labels and labels that are only whitespace.
        /// </summary>
        public bool IsValidFormat()
        {
            return (!String.IsNullOrWhiteSpace(_swLabel) && (_swLabel.Length == SwLabelLength));
        }
        public static implicit operator string(SwLabel swLabel) =>
            swLabel._swLabel;

        public static explicit operator SwLabel(string swLabel) =>
            new SwLabel(swLabel);

        public override string ToString()
        {
            // A null label prints as an empty string.
            return _swLabel ?? "";
        }

        private readonly string _swLabel;
    }
}
