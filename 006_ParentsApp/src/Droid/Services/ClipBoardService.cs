using ParentsApp.Services.Dependency;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// クリップボードサービス Androidの実装です。
    /// </summary>
    public class ClipBoardService : IClipBoardService
    {
        /// <summary>
        /// テキストをクリップボードにコピーします。
        /// The clipboard keeps the text only; title, the label of the copied entry, is not kept by
        /// MAUI's clipboard.
        /// </summary>
        /// <param name="title">コピー対象のタイトル</param>
        /// <param name="target">コピー対象のテキスト</param>
        public void Copy(string title, string target)
        {
            Clipboard.Default.SetTextAsync(target);
        }
    }
}
