using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    // 教育コンテンツ検索エンドポイントを叩いた際に使用するRequest用のモデル
    public class EducationInfoSearchRequestModel
    {
        // 都道府県コード
        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        // 学年コード
        [JsonProperty("targetGradeCode")]
        public string SchoolYearCode { get; set; }

        // コース形態
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        // 元会員フラグ（0 : 現役コース生 / 1 : 元会員）
        [JsonProperty("formerMemberFlag")]
        public string FormerMemberFlag { get; set; }

        // スクロールカウンタ（ページング処理時に使用）
        [JsonProperty("scrollCount")]
        public string ScrollCount { get; set; }

        // 検索キーワード
        [JsonProperty("searchKeywordList")]
        public List<Keywords> Keywords { get; set; }
    }

    // キーワード
    public class Keywords
    {
        // 検索キーワード
        [JsonProperty("searchKeyword")]
        public string Keyword { get; set; }
    }
}
