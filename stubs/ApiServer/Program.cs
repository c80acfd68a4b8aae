// Stand-in for the app's backend: the app, common, contents and auth servers and the version
// file, in one ASP.NET Core minimal API on loopback. Start: dotnet run --project stubs/ApiServer
// [--urls http://127.0.0.1:5080] [--data <folder of seed files>].
var app = ApiServer.ApiServerApp.Build(args);
app.Run();
