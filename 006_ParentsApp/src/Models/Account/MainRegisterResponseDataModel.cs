/*
 * Registration result: the guardian sequence number plus one ChildrenDataResponseModel per child
 * listed in the reply.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Account
{
    public class MainRegisterResponseDataModel
    {
        [JsonProperty("guardianSeqNumber")]
        public string ParentNumber { get; set; }

        [JsonProperty("childrenList")]
        public List<ChildrenDataResponseModel> ChildrenList { get; set; }
    }
}
