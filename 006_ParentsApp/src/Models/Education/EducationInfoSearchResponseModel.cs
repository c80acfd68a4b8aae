using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    // 教育コンテンツ検索エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class EducationInfoSearchResponseModel
    {
        // レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // レスポンスデータ
        [JsonProperty("resData")]
        public EducationInfoSearchResponseDataModel ResponseData { get; set; }
    }

    // 教育コンテンツ検索エンドポイントのレスポンスボディが持つデータを扱うモデル
    public class EducationInfoSearchResponseDataModel
    {
        // 全件返却フラグ
        [JsonProperty("allRecordReturnFlag")]
        public string AllRecordReturnFlag { get; set; }

        // 教育情報
        [JsonProperty("educationInfoSearchList")]
        public IEnumerable<EducationInfoModel> Educations { get; set; }
    }
}
