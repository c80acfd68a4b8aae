using ParentsApp.Models.Family;

namespace ParentsApp.ViewModels;

/// <summary>
/// 会員限定のコンテンツから会員情報連携画面・アカウント登録画面へ渡す情報
/// </summary>
public class ConfirmMemberModel
{
    /// <summary>
    /// 連携後に開くホームのアイコン番号、または記事の番号。空のときはアカウントからの連携
    /// </summary>
    public string HomeIconNo { get; set; }

    /// <summary>
    /// 連携後に実行する処理
    /// </summary>
    public Action action { get; set; }

    /// <summary>
    /// 連携する子ども
    /// </summary>
    public ChildKeyInfoModel child { get; set; }

    /// <summary>
    /// 遷移元の画面を表すキー
    /// </summary>
    public string pageKey { get; set; }

    /// <summary>
    /// アカウント登録から来たときのパスワード登録画面
    /// </summary>
    public PasswordCreateViewModel passwordCreateViewModel { get; set; }
}
