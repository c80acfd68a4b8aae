using Newtonsoft.Json;

namespace ParentsApp.Models.Auth;

/// <summary>
/// Web Api Single Sign On Request Model
/// </summary>
public class SsoRequestModel
{
    /// <summary>
    /// The one-time id obtained from SsoKeyResponseModel.
    /// </summary>
    [JsonProperty("onetimeid")]
    public string OnetimeId { get; set; }

    /// <summary>
    /// Same app id as the one sent in the key request.
    /// </summary>
    [JsonProperty("app_id")]
    public string AppId { get; set; }

    /// <summary>
    /// Destination the SSO flow moves on to after the key is accepted.
    /// </summary>
    [JsonProperty("next")]
    public string Next { get; set; }
}
