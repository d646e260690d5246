/*
 * Maps numeric error codes to message text read from Error/Errors.xml. The first GetError call
 * loads the file, with its path taken relative to the working directory, and caches the map in a
 * static field for later calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Valtabex.Message.Error
{
    public static class ErrorCode
    {
        private static Dictionary<int, string> errorMap;

        public static string GetError(int errorNumber)
        {
            if (errorMap == null)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load("Error/Errors.xml");
                errorMap = new Dictionary<int, string>();

                foreach (XmlNode node in xmlDoc.ChildNodes.Item(0))
                {
                    string enumValue = node.Attributes["id"].InnerText;
                    // Ids are always parsed as hex, with or without a 0x prefix: "0x1A" becomes
                    // "1A", which is 26, and a plain "10" gives 16.
                    if (enumValue.Contains("0x"))
                    {
                        var start = enumValue.IndexOf('x') + 1;
                        enumValue = enumValue.Substring(start, enumValue.Length - start);
                    }

                    int key = int.Parse(enumValue, NumberStyles.HexNumber);

                    string value = node.Attributes["message"].InnerText;
                    errorMap.Add(key, value);
                }
            }

            // An unknown number throws KeyNotFoundException.
            return errorMap[errorNumber];
        }
    }
}
