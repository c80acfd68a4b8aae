using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// The JSON envelope of the app's web APIs: {"resHeader":{returnCode,errorCode,errorMessage},"resData":{...}}.
/// returnCode "00" is success, "01" a warning, "02" an abnormal and "03" a critical end.
/// </summary>
public static class Envelope
{
    public const string Success = "00";
    public const string Warning = "01";
    public const string Abnormal = "02";

    public static IResult Ok(object data)
    {
        return Results.Json(new { resHeader = new { returnCode = Success, errorCode = "", errorMessage = "" }, resData = data });
    }

    public static IResult Error(string returnCode, string errorCode, string errorMessage = "", object data = null)
    {
        return Results.Json(new { resHeader = new { returnCode, errorCode, errorMessage }, resData = data });
    }

    /// <summary>
    /// Reads the JSON request body; the app sends the literal null for an empty body.
    /// </summary>
    public static async Task<JsonNode> ReadBody(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
    }

    /// <summary>
    /// True when the API-KEY header holds the app's no-auth token.
    /// </summary>
    public static bool HasApiKey(HttpRequest request, Store store)
    {
        return request.Headers["API-KEY"] == store.NoAuthToken;
    }
}
