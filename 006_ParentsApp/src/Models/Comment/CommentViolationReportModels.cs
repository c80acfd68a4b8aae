using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント違反報告のリクエストモデルクラス
    /// </summary>
    public class CommentViolationReportRequestModel
    {
        /// <summary>
        /// コメント番号
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSeqNumber { get; set; }

        /// <summary>
        /// 保護者採番
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// 違反報告理由コード
        /// </summary>
        [JsonProperty("reason")]
        public string Reason { get;  set; }

        /// <summary>
        /// 違反報告理由詳細コメント
        /// </summary>
        [JsonProperty("reasonDetail")]
        public string ReasonDetail { get; set; }

        /// <summary>
        /// 都道府県コード
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefectureCode { get; set; }

        /// <summary>
        /// 子供リスト
        /// </summary>
        [JsonProperty("childrenList")]
        public List<Childrenlist> ChildrenList { get; set; }
    }

    /// <summary>
    /// コメント違反報告のレスポンスモデルクラス
    /// </summary>
    public class CommentViolationReportResponseModel
    {
        /// <summary>
        /// ヘッダ情報
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty("resData")]
        public CommentViolationReportResponseDataModel ResponseData {get; set;}
    }
    
    /// <summary>
    /// コメント違反報告のレスポンスデータモデルクラス
    /// </summary>
    public class CommentViolationReportResponseDataModel
    {
        /// <summary>
        /// コメント違反報告ID
        /// </summary>
        [JsonProperty("commentViolationReportID")]
        public string CommentViolationReportID { get; set; }
    }
}
