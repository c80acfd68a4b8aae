/*
 * Asynchronously produces property information as a dictionary from string keys to object values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ParentsApp.Services.Deserializer;

public interface IDeserializer
{
    /// <summary>
    /// プロパティ情報を逆シリアル化
    /// </summary>
    /// <returns>プロパティ情報</returns>
    Task<IDictionary<string, object>> DeserializePropertiesAsync();
}
