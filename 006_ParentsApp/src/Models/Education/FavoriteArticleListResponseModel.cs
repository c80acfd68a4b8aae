using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り記事一覧取得API用のレスポンスモデル
    /// </summary>
    public class FavoriteArticleListResponseModel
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
        public FavoriteArticleListResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// お気に入り記事一覧取得API用のレスポンスデータモデル
    /// </summary>
    public class FavoriteArticleListResponseDataModel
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

    /// <summary>
    /// お気に入り記事情報モデル
    /// </summary>
    public class FavoriteArticleListModel
    {
        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }

        /// <summary>
        /// 登録日時
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// コンテンツタイトル
        /// </summary>
        [JsonProperty("contentTitle")]
        public string ContentTitle { get; set; }

        /// <summary>
        /// 記事URL
        /// </summary>
        [JsonProperty("articleURL")]
        public string ArticleURL { get; set; }

        /// <summary>
        /// 公開ステータス（0 : 公開(有効期間内)、1 : 未公開（表示開始日到来前）、2 : 非公開（表示終了日経過後）
        /// </summary>
        [JsonProperty("contentOpenStatus")]
        public string ContentOpenStatus { get; set; }
    }
}
