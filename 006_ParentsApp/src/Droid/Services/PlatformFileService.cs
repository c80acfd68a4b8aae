/*
 * Backup exclusion is not applied on Android: both methods return true without using the path.
 */
namespace ParentsApp.Droid.Services
{
    public class PlatformFileService : ParentsApp.Services.IPlatformFileService
    {
        // バックアップ許可を設定する
        public bool SetSkipBackup(string filepath)
        {
            //必要ない
            return true;
        }

        // バックアップ許可を取得する
        public bool GetSkipBackup(string filepath)
        {
            //必要ない
            return true;
        }
    }
}
