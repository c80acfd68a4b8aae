using System;
using System.Globalization;
using Newtonsoft.Json;
using ParentsApp.Models.Types;

namespace ParentsApp.Converters.JsonConvert
{
    /// <summary>
    /// 区分値クラスを区分値の文字列として読み書きする。
    /// 読み込み時に該当する区分がなければ null になる。
    /// </summary>
    public class CodeTypeJsonConverter<T> : JsonConverter<T> where T : class, ICodeType<T>
    {
        public override T? ReadJson(JsonReader reader, Type objectType, T? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // 数値で届いた区分値も文字列として扱う
            return reader.TokenType == JsonToken.Null ? null : T.Find(Convert.ToString(reader.Value, CultureInfo.InvariantCulture));
        }

        public override void WriteJson(JsonWriter writer, T? value, JsonSerializer serializer)
        {
            writer.WriteValue(value?.Value);
        }
    }
}
