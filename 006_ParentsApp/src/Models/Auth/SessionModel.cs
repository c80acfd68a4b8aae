/*
 * One session entry with its name, id and a secure flag.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Auth;

public class SessionModel
{
    [JsonProperty("secure")]
    public bool Secure { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("id")]
    public string Id { get; set; }
}
