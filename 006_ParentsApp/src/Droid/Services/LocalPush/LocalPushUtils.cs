/*
 * Builds and shows local notifications and schedules them for later. NotifyLocalPush makes sure
 * the channel exists, then posts a notification whose tap opens MainActivity with the notification
 * fields as intent extras. SetupReminder packs the same fields into WorkManager input data for
 * LocalPushWorker, which calls NotifyLocalPush once the delay ends. The static notificationManager
 * is set only when the channel is created. It therefore marks that creation has already happened
 * and is also the manager ClearNotification cancels with.
 */
using System;
using Android.App;
using AndroidX.Core.App;
using AndroidX.Work;
using Java.Util.Concurrent;

namespace ParentsApp.Droid.Services.LocalPush
{
    public class LocalPushUtils
    {
        /// <summary>
        /// Stays null until CreateNotificationChannel runs on API level 26 or later, and stays null
        /// for good below that level.
        /// </summary>
        static NotificationManager notificationManager;

        // ローカル通知
        public static bool NotifyLocalPush(int notifyId, string title, string message, string imagePath)
        {
            var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(MainActivity));
            intent.PutExtra(LocalPushConst.PARAM_NOTIFICATION_TYPE_KEY, LocalPushConst.PARAM_NOTIFICATION_TYPE_VALUE);
            intent.PutExtra(LocalPushConst.PARAM_NOTIFICATION_ID, notifyId);
            intent.PutExtra(LocalPushConst.PARAM_NOTIFICATION_TITLE, title);
            intent.PutExtra(LocalPushConst.PARAM_NOTIFICATION_CONTENT, message);
            intent.PutExtra(LocalPushConst.PARAM_NOTIFICATION_IMAGE_PATH, imagePath);

            // From API level 31, a PendingIntent must declare its mutability, so Mutable is added
            // there. UpdateCurrent replaces the extras of an existing PendingIntent that has the
            // same request code.
            PendingIntentFlags pendingIntentFlag;
            if ((int)Android.OS.Build.VERSION.SdkInt >= 31)
            {
                pendingIntentFlag = PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable;
            }
            else
            {
                pendingIntentFlag = PendingIntentFlags.UpdateCurrent;
            }
            // The notification id doubles as the request code, so each id gets its own
            // PendingIntent, and posting the same id again updates its extras.
            var pendingIntent = PendingIntent.GetActivity(Android.App.Application.Context, notifyId, intent, pendingIntentFlag);

            var notificationBuilder = new NotificationCompat.Builder(Android.App.Application.Context, LocalPushConst.CHANNEL_ID)
                        .SetContentTitle(title)
                        .SetContentText(message)
                        .SetContentIntent(pendingIntent)
                        .SetSmallIcon(Resource.Drawable.ic_notifstatus_symbol)
                        .SetPriority(NotificationCompat.PriorityMax)  //ヘッダーポップアップ表示
                        .SetDefaults((int)NotificationDefaults.Sound | (int)NotificationDefaults.Vibrate);  //呼出音・バイブレーション設定

            // A large icon is added only when an image path is given, decoded from that local
            // file.
            if (!string.IsNullOrEmpty(imagePath))
            {
                var bmpdata = Android.Graphics.BitmapFactory.DecodeFile(imagePath);
                notificationBuilder.SetLargeIcon(bmpdata);
            }

            // The channel must exist before Notify, because on API level 26 and later a
            // notification posted to a missing channel is not shown.
            CreateNotificationChannel();
            NotificationManagerCompat notificationManager = NotificationManagerCompat.From(Android.App.Application.Context);
            // Posting again with the same id replaces the earlier notification.
            notificationManager.Notify(notifyId, notificationBuilder.Build());

            return true;
        }

        // ローカル通知をスケジュールする。
        public static void SetupReminder(int notifyId, string title, string content, string imagePath, DateTime notifyTime)
        {
            // Uses the same keys as the intent extras, so the worker reads back exactly these
            // values.
            var workerData = new Data.Builder()
                                     .PutInt(LocalPushConst.PARAM_NOTIFICATION_ID, notifyId)
                                     .PutString(LocalPushConst.PARAM_NOTIFICATION_TITLE, title)
                                     .PutString(LocalPushConst.PARAM_NOTIFICATION_CONTENT, content)
                                     .PutString(LocalPushConst.PARAM_NOTIFICATION_IMAGE_PATH, imagePath);

            // Constraints are empty, so the job waits only for its delay and not for network or
            // charging conditions.
            Constraints constraint = new Constraints.Builder().Build();
            // The delay is in whole seconds from now; a time already in the past gives zero or
            // less.
            long notifyTimeSecond = GetNotifyTime(notifyTime);

            // WorkRequest に notifyId タグを設定
            var locationWorkRequest = new OneTimeWorkRequest.Builder(Java.Lang.Class.FromType(typeof(LocalPushWorker)))
                                                            .SetInitialDelay(notifyTimeSecond, TimeUnit.Seconds)
                                                            .SetInputData(workerData.Build())
                                                            .SetConstraints(constraint)
                                                            .AddTag(LocalPushUtils.CreateTagName(notifyId))
                                                            .Build() as OneTimeWorkRequest;

            // Each call enqueues a new job. An earlier job with the same tag is not replaced, so
            // both remain until cancelled.
            WorkManager.GetInstance(Android.App.Application.Context).Enqueue(locationWorkRequest);
        }

        /// <summary>
        /// 通知を削除する
        /// </summary>
        /// <param name="notificationId">通知識別ID</param>
        public static void ClearNotification(int notificationId)
        {
            // Called first so that notificationManager is set on API level 26 and later. Below
            // that level it stays null and nothing is cancelled.
            CreateNotificationChannel();
            if (notificationManager != null)
            {
                notificationManager.Cancel(notificationId);
            }
        }

        public static string CreateTagName(int notifyId)
        {
            // For example, id 42 gives "PrintInfo_42". The same string is used both to tag and to
            // cancel jobs.
            return "PrintInfo_" + notifyId;
        }

        public static void CreateNotificationChannel()
        {
            // Android Api 26 以降では Notification Channel を宣言する必要がある
            if ((int)Android.OS.Build.VERSION.SdkInt < 26)
                return;

            // 通知チャネルが設定済みなら何もしない
            if (notificationManager != null)
                return;

            var notificationChannel = new NotificationChannel(
                    LocalPushConst.CHANNEL_ID,
                    LocalPushConst.CHANNEL_NAME,
                    LocalPushConst.CHANNEL_IMPORTANCE
                );
            notificationChannel.Description = LocalPushConst.CHANNEL_DESCRIPTION;        // 設定アプリ上での説明
            notificationChannel.EnableLights(true);            // 通知LEDを光らせるか
            notificationChannel.EnableVibration(true);         // バイブレーションするか
            notificationChannel.SetShowBadge(false);            // バッジ表示を抑止
            // Android reads the array as alternating wait and vibrate times in milliseconds,
            // starting with a wait: wait 100, vibrate 200, wait 300, and so on.
            notificationChannel.SetVibrationPattern(new long[] { 100, 200, 300, 400, 500, 400, 300, 200, 400 });  // バイブするパターン mils.

            // Assigned only here, after the channel is built, so every later call returns early at
            // the null check above.
            notificationManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService) as NotificationManager;
            notificationManager.CreateNotificationChannel(notificationChannel);
        }

        static long GetNotifyTime(DateTime notifyTime)
        {
            // One second is added and the cast drops the fraction. For example, a time 59.6 s
            // ahead gives 60.6, then 60.
            double notifyTimeSecond = (notifyTime - DateTime.Now).TotalSeconds + 1;
            return (long)notifyTimeSecond;
        }

    }
}
