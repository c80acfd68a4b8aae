using CommunityToolkit.Mvvm.Messaging.Messages;
using ParentsApp.Models.Print;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// 添付ボタンのアクションをメッセージで伝達するMessengerの定義
    /// </summary>
    /// <remarks>
    /// Value: いずれのWebViewの最新フォームを使用するかを示す
    /// </remarks>
    public class CapturedPhotoTagByCameraMessage : ValueChangedMessage<PhotoData>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args">Value: いずれのWebViewの最新フォームを使用するか</param>
        public CapturedPhotoTagByCameraMessage(PhotoData args) : base(args)
        {
        }
    }
}
