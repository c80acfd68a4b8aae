using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Builds the stub server: the state (Store) is loaded from the seed files in the data folder and
/// each part of the backend maps its endpoints under the base paths the app's config names.
/// </summary>
public static class ApiServerApp
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
        {
            builder.WebHost.UseUrls(DefaultUrl);
        }
        var dataDir = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "Data");
        var store = new Store(dataDir);
        builder.Services.AddSingleton(store);
        builder.Logging.AddFilter("Microsoft", LogLevel.Warning);

        var app = builder.Build();
        var log = app.Logger;
        app.Use(async (context, next) =>
        {
            log.LogInformation("{Method} {Path}", context.Request.Method, context.Request.Path);
            await next();
        });

        VersionEndpoints.Map(app, store);
        GuardianEndpoints.Map(app.MapGroup("/common"), store);
        AuthEndpoints.Map(app.MapGroup("/auth"), store);
        FamilyKeyEndpoints.Map(app.MapGroup("/app"), store);
        AccountEndpoints.Map(app.MapGroup("/app"), store);
        AccountEndpoints.MapCommon(app.MapGroup("/common"), store);
        SignInEndpoints.Map(app.MapGroup("/common"), store);
        RegistrationEndpoints.Map(app.MapGroup("/app"), store);
        NewsEndpoints.Map(app.MapGroup("/app"), store);
        ChildrenEndpoints.Map(app.MapGroup("/app"), store);
        ChildrenEndpoints.MapCommon(app.MapGroup("/common"), store);
        HomeEndpoints.Map(app.MapGroup("/app"), store);
        ArticleEndpoints.Map(app.MapGroup("/app"), store);
        ArticleEndpoints.MapContents(app.MapGroup("/contents"), store);
        return app;
    }
}
