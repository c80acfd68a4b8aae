/*
 * Holds the shared keys and values for local notifications. These are the intent-extra and
 * input-data keys that LocalPushUtils writes and that LocalPushWorker and the print-management
 * handler read, plus the notification channel's id, name, description and importance.
 */
using Android.App;

namespace ParentsApp.Droid.Services.LocalPush
{
    public class LocalPushConst
    {
        public LocalPushConst()
        {
        }

        /// <summary>
        /// This key and value are put into each notification's tap intent to mark its type.
        /// </summary>
        public static readonly string PARAM_NOTIFICATION_TYPE_KEY = "ParamNotificationType";
        public static readonly string PARAM_NOTIFICATION_TYPE_VALUE = "PrintManager";
        public static readonly string PARAM_NOTIFICATION_ID = "ParamNotificationId";
        public static readonly string PARAM_NOTIFICATION_TITLE = "ParamNotificationTitle";
        public static readonly string PARAM_NOTIFICATION_CONTENT = "ParamNotificationContent";
        public static readonly string PARAM_NOTIFICATION_IMAGE_PATH = "ParamNotificationImagePath";
        public static readonly string CHANNEL_ID = "Local.Notification";
        public static readonly string CHANNEL_NAME = "ParentsApp.Android";
        public static readonly string CHANNEL_DESCRIPTION = "ParentsApp.Android.LocalPush";
        public static readonly NotificationImportance CHANNEL_IMPORTANCE = NotificationImportance.Max;    // マナー・消音モードでも通知
    }
}
