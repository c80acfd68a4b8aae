/*
 * Contract for scheduling a local rich notification by id with an optional time, cancelling it by
 * that id, and raising an event when one is received.
 */
namespace ParentsApp.Services.LocalPush;

public interface ILocalPushService
{
    event EventHandler NotificationReceived;

    /// <summary>
    /// 印刷通知
    /// </summary>
    bool SendLocalRichPush(int notifyId, string title, string message, string imagePath, DateTime? notifyTime = null);

    /// <summary>
    /// 通知を受け取った際に呼び出す
    /// </summary>
    void ReceiveNotification(int notifyId, string title, string message, string imagePath);

    /// <summary>
    /// 指定したIDに紐づくリッチノーティフィケーションのスケジュールをキャンセルする
    /// </summary>
    void CancelLocalRichPush(int notifyId);
}
