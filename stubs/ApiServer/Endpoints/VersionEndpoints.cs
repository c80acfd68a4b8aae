namespace ApiServer;

/// <summary>
/// The version file: store and update versions per platform and the maintenance window.
/// </summary>
public static class VersionEndpoints
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/version.json", () => Results.Text(store.Version.ToJsonString(), "application/json"));
    }
}
