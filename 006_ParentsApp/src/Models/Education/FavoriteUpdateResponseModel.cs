using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り更新ーレスポンスルートモデル
    /// </summary>
    public class FavoriteUpdateResponseModel
    {
        //レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        //レスポンスデータ
        [JsonProperty("resData")]
        public FavoriteUpdateResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// お気に入り更新API用レスポンスデータモデル
    /// </summary>
    public class FavoriteUpdateResponseDataModel
    {
        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }

        /// <summary>
        /// お気に入り状態
        /// </summary>
        [JsonProperty("favoriteState")]
        public string FavoriteState { get; set; }
    }
}
