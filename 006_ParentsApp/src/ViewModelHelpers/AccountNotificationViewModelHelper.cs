using ParentsApp.Common;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// ParentsApp.ViewModels.NotificationLayout (通知設定の各トグル) のヘルパー
    /// </summary>
    public class AccountNotificationViewModelHelper
    {
        public AccountNotificationViewModelHelper()
        {
        }

        /// <summary>
        /// 保存済みの通知設定をプッシュ通知の購読タグとCALMEREXの通知設定に反映する
        /// </summary>
        public void UpdateNotificationEnableSettings()
        {
            NotificationUtil.UpdateNotificationHubsOnMainthread();
            NotificationUtil.UpdateCalmerexNotification();
        }

        /// <summary>
        /// トグル切り替えのTealium計測
        /// </summary>
        /// <param name="eventName">トグルごとのイベント名</param>
        /// <param name="isEnable">切り替え後の状態</param>
        public void MeasureEventUpdateToggle(string eventName, bool isEnable)
        {
            TealiumSettings.TrackEvent(eventName, new Dictionary<string, object>
            {
                { "UID", "" },
                { "push_status", isEnable ? "ON" : "OFF" }
            });
        }
    }
}
