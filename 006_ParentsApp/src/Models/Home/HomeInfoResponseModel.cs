/*
 * Maps the home information reply into a header and a data block that lists one entry per child.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Home
{
    /// <summary>
    /// ホーム情報一覧API　戻り値
    /// </summary>
    public class HomeInfoResponseModel 
    {
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }
        [JsonProperty("resData")]
        public HomeInfoResponseData ResponseData { get; set; }
    }

    /// <summary>
    /// Holds only the childrenList array; each element carries that child's notices, banner slots
    /// and shortcut menu.
    /// </summary>
    public class HomeInfoResponseData
    {
        [JsonProperty("childrenList")] 
        public List<HomeInfoChildrenResponseModel> ChildrenList { get; set; }
    }
}
