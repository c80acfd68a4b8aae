using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Email
{
    // メールアドレスの認証・更新・使用停止エンドポイントとの連携に使用するモデル
    public class EmailRequestModel : RequestBaseModel
    {
        // メールアドレス
        [JsonProperty("eMailAddress")]
        public string Email { get; set; }

        // 認証コード
        [JsonProperty("authenticationCode")]
        public string AuthenticationCode { get; set; }
    }
}
