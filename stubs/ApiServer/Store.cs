using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// In-memory state of the stub backend. Seed content comes from the JSON files in the data
/// folder; accounts, guests, sessions and what the app changes live here while the server runs.
/// Each part of the backend keeps its own state in a partial of this class.
/// </summary>
public partial class Store
{
    private readonly string dataDir;

    public Store(string dataDir)
    {
        this.dataDir = dataDir;
        Version = Load("version.json");
        NoAuthToken = (string)Load("server.json")["no_auth_token"];
        Members.AddRange(Load("members.json").AsArray().Select(m => m.AsObject()));
    }

    /// <summary>
    /// Guards every change of the state.
    /// </summary>
    public object Lock { get; } = new();

    /// <summary>
    /// The API-KEY header value the no-auth endpoints accept (the app's no_auth_token).
    /// </summary>
    public string NoAuthToken { get; }

    /// <summary>
    /// The version and maintenance file the app polls.
    /// </summary>
    public JsonNode Version { get; set; }

    public JsonNode Load(string fileName)
    {
        return JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, fileName)));
    }

    public static string NewId() => Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
}
