using Android.Widget;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// トースト表示サービス Androidの実装です。
    /// Android's toast is shown above every page, so ShowToast and TopLevelShowToast show the same
    /// toast. A failure stays on screen longer so that it can be read.
    /// </summary>
    public class MessageService : ParentsApp.Services.IMessageService
    {
        /// <summary>
        /// トーストを表示します。
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="success">失敗の表示の場合はfalse</param>
        public void ShowToast(string message, bool success = true)
        {
            Toast.MakeText(Android.App.Application.Context, message, success ? ToastLength.Short : ToastLength.Long).Show();
        }

        /// <summary>
        /// 最前面にトーストを表示します。
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="success">失敗の表示の場合はfalse</param>
        public void TopLevelShowToast(string message, bool success = true)
        {
            ShowToast(message, success);
        }
    }
}
