using System;
using System.Net;
using Newtonsoft.Json;

namespace Workbench.ValueConverter
{
    /// <summary>Writes an IPAddress in a .wcf file as its text ("192.168.1.10") and reads it back.</summary>
    public class IPAddressConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(IPAddress);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value?.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.Value == null ? null : IPAddress.Parse((string)reader.Value);
        }
    }
}
