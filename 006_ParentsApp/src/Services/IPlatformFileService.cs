namespace ParentsApp.Services
{
    /// <summary>
    /// Both methods take an absolute file path. SetSkipBackup reports failure by returning false.
    /// </summary>
    public interface IPlatformFileService
    {
        /// <summary>
        /// ファイルのiCloudバックアップ対象設定
        /// </summary>
        /// <param name="filepath">ファイル絶対パス</param>
        /// <returns>成功：true、失敗：false</returns>
        bool SetSkipBackup(string filepath);

        /// <summary>
        /// ファイルのiCloudバックアップ対象状態取得
        /// </summary>
        /// <param name="filepath">ファイル絶対パス</param>
        /// <returns>白物リストにある：true、白物リストにない：false</returns>
        bool GetSkipBackup(string filepath);
    }
}
