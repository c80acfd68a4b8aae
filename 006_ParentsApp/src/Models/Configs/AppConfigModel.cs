using Newtonsoft.Json;

namespace ParentsApp.Models.Configs
{
    // AppConfigから取得した内容を設定するモデル
    public class AppConfigModel
    {
        // アプリケーションサーバーURL
        [JsonProperty("app_server_url")]
        public string AppServerUrl { get; set; }

        // 共通サーバーURL
        [JsonProperty("common_server_url")]
        public string CommonServerUrl { get; set; }

        // コンテンツサーバーURL
        [JsonProperty("contents_server_url")]
        public string ContentsServerUrl { get; set; }

        // アプリバージョンチェック用URL
        [JsonProperty("app_version_check_url")]
        public string AppVersionCheckUrl { get; set; }

        // 問い合わせ用URL
        [JsonProperty("question_link_url")]
        public string QuestionLinkUrl { get; set; }

        // 通知用ハブ名
        [JsonProperty("notification_hub_name")]
        public string NotificationHubName { get; set; }

        // 通知用ハブへの接続文字列（リッスン権限の文字列）
        [JsonProperty("notification_hub_listen_connection_string")]
        public string NotificationHubListenConnectionString { get; set; }

        // AUTHサーバーURL
        [JsonProperty("auth_server_url")]
        public string AuthServerUrl { get; set; }

        // アプリケーションID サーバサイド処理で使用するデータ項目
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        // 申し込み時に設定するサービスコード
        [JsonProperty("service_code")]
        public string ServiceCode { get; set; }

        // KarteアプリクライアントID
        [JsonProperty("calmerex_app_id")]
        public string CalmerexAppId { get; set; }

        // Karteキー権限キー
        [JsonProperty("calmerex_api_key")]
        public string CalmerexApiKey { get; set; }

        // AppsFlyer Devキー
        [JsonProperty("apps_flyer_key")]
        public string AppsFlyerKey { get; set; }

        // AppleアプリID
        [JsonProperty("apple_app_id")]
        public string AppleAppId { get; set; }

        // 【スタディタイプ】診断ドメインURL
        [JsonProperty("diagnosis_type_domain")]
        public string DiagnosisTypeDomain { get; set; }

        // 【BFG】診断ドメインURL
        [JsonProperty("bfg_domain")]
        public string BfgDomain { get; set; }

        // 【小学生向け講座】診断ドメインURL
        [JsonProperty("shogaku_domain")]
        public string ShogakuDomain { get; set; }

        // 暗号化IV
        [JsonProperty("cryption_aes_iv")]
        public string CryptionAesIv { get; set; }

        // 暗号化キー
        [JsonProperty("cryption_aes_key")]
        public string CryptionAesKey { get; set; }

        // プリント管理の説明ページのURL
        [JsonProperty("about_print_management_url")]
        public string AboutPrintManagementUrl { get; set; }

        // 説明動画を再生する画面から表示する リンク先URL
        [JsonProperty("explanation_print_management_url")]
        public string ExplanationPrintManagementUrl { get; set; }

        // リマインド登録の説明ページのURL
        [JsonProperty("about_reminder_url")]
        public string AboutReminderUrl { get; set; }

        // アプリ説明ページのURL
        [JsonProperty("app_description_url")]
        public string AppDescriptionUrl { get; set; }

        // 会員情報を連携しないとき用のトークン
        [JsonProperty("no_auth_token")]
        public string NoAuthToken { get; set; }
    }
}
