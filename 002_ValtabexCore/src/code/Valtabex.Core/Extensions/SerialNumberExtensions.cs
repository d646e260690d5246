/*
 * Turns a serial made only of NUL characters and spaces into an empty string; others are returned
 * unchanged.
 */
using System.Linq;

namespace Valtabex.Core.Extensions
{
	public static class SerialNumberExtensions
	{
        public static string TrimSerial(this string serial) => (serial.Count(x => x == 0 || x == ' ') != serial.Length) ? 
            serial : string.Empty;
	}
}
