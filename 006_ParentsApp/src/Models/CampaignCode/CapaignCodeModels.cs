using ParentsApp.Models.Base;
using Newtonsoft.Json;

namespace ParentsApp.Models.CampaignCode
{
    /// <summary>
    /// キャンペーンコード情報のリクエストモデルクラス
    /// </summary>
    public class CampaignCodeRequestModel
    {
        /// <summary>
        /// キャンペーンコード
        /// </summary>
        [JsonProperty("campaignCode")]
        public string CampaignCode { get; set; }
    }
   
    /// <summary>
    /// キャンペーンコード情報のレスポンスモデルクラス
    /// </summary>
    public class CampaignCodeResponseModel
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
        public CampaignCodeResponseDataModel ResponseData { get; set; }
    }

}
