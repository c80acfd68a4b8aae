using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り記事一覧取得（認証外）ー取得API用のレスポンスモデル
    /// </summary>
    public class FavoriteArticleNoAuthListResponseModel
    {
        /// <summary>
        /// レスポンスヘダー
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// レスポンスデータ
        /// </summary>
        [JsonProperty("resData")]
        public FavoriteArticleNoAuthListResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// お気に入り記事一覧取得（認証外）ー取得API用のレスポンスデータモデル
    /// </summary>
    public class FavoriteArticleNoAuthListResponseDataModel
    {
        /// <summary>
        /// お気に入り記事件数
        /// </summary>
        [JsonProperty("favoriteCount")]
        public string FavoriteCount { get; set; }

        /// <summary>
        /// お気に入り記事リスト
        /// </summary>
        [JsonProperty("favoriteList")]
        public IEnumerable<FavoriteArticleListModel> FavoriteList { get; set; }
    }
}
