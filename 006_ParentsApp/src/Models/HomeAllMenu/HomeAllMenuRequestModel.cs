/*
 * Request body for the all-menu call: a childrenList array in which each entry gives a child's
 * sequence number, target grade code and style code, all as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ParentsApp.Models.HomeAllMenu
{
    #region 最上位大項目
    public class HomeAllMenuRequestModel
    {
        [JsonProperty("childrenList")]
        public List<MenuChildRequestModel> ChildrenList { get; set; }
    }
    #endregion

    #region 第二階層（子供情報）
    /// <summary>
    /// Each JSON key matches its property name in camel case.
    /// </summary>
    public class MenuChildRequestModel
    {
        [JsonProperty("childrenSeqNo")]
        public string ChildrenSeqNo { get; set; }

        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }
    }
    #endregion
}
