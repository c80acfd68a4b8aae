using Newtonsoft.Json;

namespace ParentsApp.Models.Education
{
    // 教育コンテンツ一覧エンドポイントを叩いた際に使用するRequest用のモデル
    public class EducationInfoRequestModel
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

        // タブ番号（0 : 全てを表示 / 1 : 新着記事 / 2 : ピックアップ記事）
        [JsonProperty("tabNo")]
        public string TabNo { get; set; }

        //スクロールカウント（ページング処理時に使用）
        [JsonProperty("scrollCount")]
        public string ScrollCount { get; set; }

        //初回取得件数
        [JsonProperty("firstFetchCount")]
        public string FirstFetchCount { get; set; }
    }
}
