using System.Collections.Generic;

using Newtonsoft.Json;

namespace ParentsApp.Models.Auth;

/// <summary>
/// Sign-in session result. Sessions may be null when the server leaves out the array.
/// </summary>
public class SessionResponseModel
{
    [JsonProperty("result")]
    public string Result { get; set; }

    /// <summary>
    /// Login id
    /// </summary>
    [JsonProperty("loginid")]
    public string LoginId { get; set; }

    /// <summary>
    /// User id, is unknown filed
    /// UserId is email or phone number the route to login
    /// </summary>
    [JsonProperty("userid")]
    public string UserId { get; set; }

    /// <summary>
    /// The JSON key is lower-case "resultcode", unlike the camel-case keys used by the web API
    /// models.
    /// </summary>
    [JsonProperty("resultcode")]
    public string ResultCode { get; set; }

    /// <summary>
    /// A list, because the server can return more than one named session.
    /// </summary>
    [JsonProperty("session")]
    public List<SessionModel> Sessions { get; set; }

    /// <summary>
    /// Certification id, update result don't have, but Session result always have authid
    /// </summary>
    [JsonProperty("authid")]
    public string AuthId { get; set; }
}
