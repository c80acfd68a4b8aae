/*
 * Response data holding only the guardian sequence number, as ParentNumber.
 */
using Newtonsoft.Json;
namespace ParentsApp.Models.Account
{
    public class ResponseDataModel
    {
        [JsonProperty("guardianSeqNumber")]
        public string ParentNumber { get; set; }
    }
}
