using Newtonsoft.Json;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り記事一覧取得（認証外）送信用モデル
    /// </summary>
    public class FavoriteListNoAuthModel
    {
        /// <summary>
        /// リスト登録日時
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }
    }
}
