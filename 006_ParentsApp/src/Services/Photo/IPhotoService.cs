using System.Collections.Generic;
using System.Threading.Tasks;

namespace ParentsApp.Services.Photo;

/// <summary>
/// 写真の選択、保存、アクセス権限確認を行うサービス。
/// </summary>
public interface IPhotoService
{
    /// <summary>
    /// お知らせ対応としてHEIC形式の画像でjpeg形式に変換して保存するオプション利用が可能か確認する
    /// </summary>
    bool CheckConvertableVersionHeicAsJpeg();

    /// <summary>
    /// OPERATING SYSTEMがAndroidの場合のみで且つHEIC形式の画像データの場合jpeg形式に変換してSrcFileと同一階層に保存する(そのため寿命はSrcFileと同一) iOSはそのままコピーする
    /// </summary>
    Task<bool> SaveImageAsJpeg(string srcFile, string dstFile);

    /// <summary>
    /// 写真アクセス権限を確認する Android Only 権限なかったシチュエーションは表示されないらしい
    /// </summary>
    bool IsAllowedPhotoAccess();

    /// <summary>
    /// 写真選択する
    /// </summary>
    Task<List<string>> PickupImages(bool isHighQuality = true);

    /// <summary>
    /// 写真選択する
    /// maxcountは最大枚数
    /// </summary>
    Task<List<string>> PickupImages(int maxcount, bool isHighQuality = true);

    /// <summary>
    /// 一時ファイル送信領域のディレクトリの一時ファイルを削除する
    /// </summary>
    void ClearFileDirectory();

    /// <summary>
    /// アクセス権限を確認し、許可無しの場合OSからアラートを表示して取得確認する
    /// </summary>
    bool AccessConfirmation();

    /// <summary>
    /// Android場合利用（アクセス許可を確認するためにandroidの設定アプリを開くよう促す）
    /// 設定アプリのアプリ画面に遷移する
    /// </summary>
    void SendSettingService();

    /// <summary>
    /// 保存先のファイルの永続的な番号を保持する
    /// 読み込む際ストレージから読み込むため番号保持が必要
    /// </summary>
    int PhotoNum { get; set; }

    /// <summary>
    /// 外部ストレージアクセス許可を求める
    /// </summary>
    void RequireReadExternalStoragePermissionAfterProcess();
}
