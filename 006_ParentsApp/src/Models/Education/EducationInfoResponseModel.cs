using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    // 教育コンテンツ一覧エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class EducationInfoResponseModel
    {
        // レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // レスポンスデータ
        [JsonProperty("resData")]
        public EducationInfoResponseDataModel ResponseData { get; set; }
    }

    // 教育コンテンツ一覧エンドポイントのレスポンスボディが持つデータを扱うモデル
    public class EducationInfoResponseDataModel
    {
        // タブ番号（0 : 全てを表示 / 1 : 新着記事 / 2 : ピックアップ記事）
        [JsonProperty("tabNo")]
        public string TabNo { get; set; }

        // 全件返却フラグ
        [JsonProperty("allRecordReturnFlag")]
        public string AllRecordReturnFlag { get; set; }

        // 教育情報
        [JsonProperty("educationInfoList")]
        public IList<EducationInfoModel> Educations { get; set; }
    }
}
