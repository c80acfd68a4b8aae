using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Email
{
    // メールアドレスの更新endpointを叩いた際にレスポンスされるResponseを扱うモデル
    public class EmailUpdateResponseModel
    {
        // レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // レスポンスデータ
        [JsonProperty("resData")]
        public EmailUpdateResponseDataModel ResponseData { get; set; }
    }

    // メールアドレスの更新endpointのレスポンスボディが持つデータを扱うモデル
    public class EmailUpdateResponseDataModel
    {
        // メールアドレス
        [JsonProperty("eMailAddress")]
        public string Email { get; set; }
    }
}
