/*
 * Lets System.Text.Json read a nullable long from either a JSON number or a numeric string, and
 * always writes a non-null value back as a string.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Valtabex.Core.Converters
{
    /// <summary>
    /// Reads a long that JSON gives as a number or as a string ("" and null give null); writes it as a string.
    /// </summary>
    public class StringLongJsonConverter : JsonConverter<long?>
    {
        public override long? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Null:
                    return null;
                case JsonTokenType.Number:
                    return reader.GetInt64();
                case JsonTokenType.String:
                    var text = reader.GetString();
                    // Whitespace-only strings also give null. Other text is parsed with the
                    // invariant culture and no thousands separators, so "1,000" or "12a" throw
                    // FormatException rather than JsonException.
                    return string.IsNullOrWhiteSpace(text) ? (long?)null : long.Parse(text, CultureInfo.InvariantCulture);
                default:
                    // Objects, arrays, booleans and any other token cannot hold a long, so they
                    // end here.
                    throw new JsonException($"Cannot read a long from {reader.TokenType}");
            }
        }

        public override void Write(Utf8JsonWriter writer, long? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
            {
                writer.WriteStringValue(value.Value.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                writer.WriteNullValue();
            }
        }
    }
}
