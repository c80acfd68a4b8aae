using CommunityToolkit.Mvvm.Messaging.Messages;
using ParentsApp.Common;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// 端末のOSにより異なるスクロール挙動を各PageHandlerと各Pageの間でやり取りする為のメッセンジャー
    /// </summary>
    public class ScrolledStatusMessage : ValueChangedMessage<ScrolledStatus>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args"></param>
        public ScrolledStatusMessage(ScrolledStatus args) : base(args)
        {
        }
    }
}
