/*
 * Holds six string settings: instance ID, account, profile, environment, data source and remote
 * command. They carry no JSON attributes, so they bind by property name.
 */
namespace ParentsApp.Models.Configs
{
    public class TealiumConfigModel
    {
        // インスタンスID
        public string InstanceId { get; set; }

        // アカウント
        public string Account { get; set; }

        // プロファイル
        public string Profile { get; set; }

        // 環境
        public string Environment { get; set; }

        // データソース
        public string Datasource { get; set; }

        // リモートコマンド
        public string RemoteCommand { get; set; }
    }
}
