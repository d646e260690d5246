/*
 * Converts a number written as digit text from one base to another. It parses the text into a
 * long, then rebuilds it by repeated division by the target base.
 */
using System;

namespace Valtabex.SettingsManager
{
    public static class BaseConverter
    {
        const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Writes the number <paramref name="value"/>, given in base <paramref name="fromBase"/>, in base <paramref name="toBase"/> (2 to 36).
        /// </summary>
        public static string ToBase(string value, int fromBase, int toBase)
        {
            long number = 0;
            // Lower-case letters are accepted because the value is upper-cased first. An empty
            // string leaves number at 0 and yields "0". For example, "ff" from base 16 gives 15,
            // then 15*16+15 = 255, which is "11111111" in base 2.
            foreach(var c in value.ToUpperInvariant())
            {
                var digit = digits.IndexOf(c);
                if(digit < 0 || digit >= fromBase)
                {
                    throw new ArgumentException($"'{value}' is not a number in base {fromBase}");
                }
                number = number * fromBase + digit;
            }

            var result = "";
            // The do-while writes at least one digit, so the number 0 comes out as "0" and not as
            // an empty string.
            do
            {
                result = digits[(int)(number % toBase)] + result;
                number /= toBase;
            } while(number > 0);

            return result;
        }
    }
}
