/*
 * Base for requests whose get-only applicationKubun property serializes the ParentApp type value.
 */
using Newtonsoft.Json;

using ParentsApp.Models.Types;

namespace ParentsApp.Models.Base
{
    public class RequestBaseModel
    {
        [JsonProperty("applicationKubun")]
        public string AppTypeCode { get; } = AppType.ParentApp.Value;
    }
}
