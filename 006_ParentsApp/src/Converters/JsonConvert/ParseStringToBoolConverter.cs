/*
 * Lets Newtonsoft.Json map JSON strings to bool or nullable bool values and back. Reading turns
 * only the string "1" into true and any other string into false. Writing emits "1" or "0". A JSON
 * null becomes null in both directions.
 */
using System;
using Newtonsoft.Json;

namespace ParentsApp.Converters.JsonConvert
{
    public class ParseStringToBoolConverter : JsonConverter
    {
        /// <summary>
        /// One shared instance is enough because the converter holds no state.
        /// </summary>
        public static readonly ParseStringToBoolConverter Singleton = new ParseStringToBoolConverter();

        public override bool CanConvert(Type t) => t == typeof(bool) || t == typeof(bool?);

        public override object ReadJson(JsonReader reader, Type t, object? existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                    return null;
                // The current token is read as text and compared with "1": "1" gives true, while
                // "0" or "yes" gives false.
                var str = serializer.Deserialize<string>(reader) == "1" ? "true" : "false";
                bool b;
                if (bool.TryParse(str, out b))
                    return b;
                throw new Exception("Cannot unmarshal type bool");
            }

        public override void WriteJson(JsonWriter writer, object? untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
              serializer.Serialize(writer, null);
              return;
            }
            // The cast throws InvalidCastException if the value passed is not a bool.
            var value = (bool)untypedValue;
            var str = value ? "1" : "0";
            serializer.Serialize(writer, str);

        }
    }
}
