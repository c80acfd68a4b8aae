using Newtonsoft.Json;

namespace ParentsApp.Helpers;

/// <summary>
/// Thin Newtonsoft wrappers that write a debug line and rethrow.
/// </summary>
public static class JsonHelper
{
    /// <summary>
    /// serialize from object to string
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string SerializeToJson<T>(this T obj)
    {
        try
        {
            // Uses default settings, so null properties are written as null.
            return JsonConvert.SerializeObject(obj);
        }
        catch (System.Exception ex)
        {
            // The line holds no exception details; the rethrow keeps the original stack.
            System.Diagnostics.Debug.WriteLine($"Error serialize to json");
            throw;
        }
    }

    /// <summary>
    /// deserialize from string to object
    /// </summary>
    /// <param name="jsonObj"></param>
    /// <returns></returns>
    public static T DeserializeFromJson<T>(this string jsonObj)
    {
        try
        {
            // A null or empty input gives default(T) rather than an exception.
            return string.IsNullOrEmpty(jsonObj) ? default : JsonConvert.DeserializeObject<T>(jsonObj);
        }
        catch (System.Exception ex)
        {
            // Debug output only; the exception still reaches the caller.
            System.Diagnostics.Debug.WriteLine($"Error deserialize from json");
            throw;
        }
    }
}
