using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Email
{
    // メールアドレス認証・更新・使用停止エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class EmailValidateResponseModel
    {
        // レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // レスポンスデータ
        [JsonProperty("resData")]
        public EmailValidateResponseDataModel ResponseData { get; set; }
    }

    // メールアドレス認証・更新・使用停止エンドポイントのレスポンスボディが持つデータを扱うモデル
    public class EmailValidateResponseDataModel
    {
        // メール認証ステータス
        // "0"：認証済み、"1"：認証失敗（認証コードが一致しない場合は返却されない）
        [JsonProperty("resultStatus")]
        public string Status { get; set; }
    }
}
