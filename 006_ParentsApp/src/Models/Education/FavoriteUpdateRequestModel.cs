using Newtonsoft.Json;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り更新ー送信用モデル
    /// </summary>
    public class FavoriteUpdateRequestModel
    {
        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }

        /// <summary>
        /// お気に入り状態（0 : お気に入り解除、1 : お気に入り登録）
        /// </summary>
        [JsonProperty("favoriteState")]
        public string FavoriteState { get; set; }
    }
}
