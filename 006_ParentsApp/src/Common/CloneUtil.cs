using System.Text.Json;

namespace ParentsApp.Common;

/// <summary>
/// クローンユーティリティ
/// </summary>
public static class CloneUtil
{
    /// <summary>
    /// シリアライズしてデシリアライズ
    /// </summary>
    /// <typeparam name="T">クローン対象の型</typeparam>
    /// <param name="src">クローン対象のインスタンス</param>
    /// <returns>クローン対象インスタンスのシリアライズデシリアライズ</returns>
    public static T DeepClone<T>(this T src)
    {
        // Copies by JSON round trip, so only what System.Text.Json serializes is copied;
        // references shared inside src become separate copies.
        return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(src));
    }
}
