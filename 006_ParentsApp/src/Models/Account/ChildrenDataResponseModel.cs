/*
 * Pairs the aplChildrenSeqNumber and childrenSeqNumber values returned for one child.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Account
{
    public class ChildrenDataResponseModel
    {
        [JsonProperty("aplChildrenSeqNumber")]
        public string AplChildrenSeqNumber { get; set; }

        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }
    }
}
