using System.Threading.Tasks;

namespace ParentsApp.Services.CameraRoll
{
    /// <summary>
    /// AccessConfirmation is not a silent check: when write access is missing, it shows a
    /// permission alert. SaveImageForGallery reports its outcome as a bool.
    /// </summary>
    public interface ICameraRollService
    {
        /// <summary>
        /// ストレージ書き込み許可状態チェック 無ければ許可アラート表示
        /// </summary>
        /// <returns>
        /// 書き込み許可状態 true: 有 ／ false: 無
        /// </returns>
        Task<bool> AccessConfirmation();

        /// <summary>
        /// ギャラリーへの画像保存
        /// </summary>
        Task<bool> SaveImageForGallery(string filepath);

        /// <summary>
        /// ストレージ書き込み許可リクエスト
        /// </summary>
        void RequireWriteExternalStoragePermissionAfterProcess(bool isGranted);

        /// <summary>
        /// 各OS設定を表示する機能
        /// </summary>
        void SendSettingService();
    }
}
