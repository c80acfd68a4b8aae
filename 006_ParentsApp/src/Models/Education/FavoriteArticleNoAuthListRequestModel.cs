using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// お気に入り記事一覧取得（認証外）ー送信用モデルのList型のルートモデル
    /// </summary>
    public class FavoriteArticleNoAuthListRequestModel
    {
        /// <summary>
        /// お気に入り記事リスト
        /// </summary>
        [JsonProperty("educationSeqNoList")]
        public IEnumerable<FavoriteListNoAuthModel> EducationSeqNoList { get; set; }
    }
}
