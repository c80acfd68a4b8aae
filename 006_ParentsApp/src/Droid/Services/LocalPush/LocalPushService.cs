/*
 * Schedules, cancels and relays local notifications. SendLocalRichPush either shows a notification
 * now or queues a WorkManager job for a later time; each job is tagged with a name built from the
 * notification id. CancelLocalRichPush looks up that tag to cancel jobs that are still waiting.
 * ReceiveNotification turns a delivered notification's fields into NotificationEventArgs and
 * raises NotificationReceived.
 */
using System;
using System.Collections.Generic;
using AndroidX.Work;
using Java.Util.Concurrent;
using Android.Runtime;
using Android.Content;

namespace ParentsApp.Droid.Services.LocalPush
{
    public class LocalPushService : ParentsApp.Services.LocalPush.ILocalPushService
    {
        public LocalPushService()
        {
        }

        /// <summary>
        /// Raised by ReceiveNotification with a null sender and a NotificationEventArgs payload.
        /// </summary>
        public event EventHandler NotificationReceived;

        public class NotificationEventArgs : EventArgs
        {
            public int NotifyId { get; set; }

            public string Title { get; set; }

            public string Message { get; set; }

            public string ImagePath { get; set; }
        }

        private static readonly int NOTIFICATION_SERVICE_ID = 1001;

        /// <summary>
        /// ローカル通知スケジュールを設定
        /// </summary>
        /// <param name="notifyId">通知識別Id</param>
        /// <param name="title">通知タイトル</param>
        /// <param name="message">通知メッセージ</param>
        /// <param name="imagePath">通知画像パス</param>
        /// <param name="notifyTime">通知時間</param>
        public bool SendLocalRichPush(int notifyId, string title, string message, string imagePath, DateTime? notifyTime = null)
        {
            bool isSuccess = false;
            // A supplied time always schedules a job and reports true; for example, a time 600 s
            // ahead gives an initial delay of about 601 s. Without a time, the result is whatever
            // NotifyLocalPush returns for the immediate notification.
            if (notifyTime is DateTime)
            {
                LocalPushUtils.SetupReminder(notifyId, title, message, imagePath, notifyTime.Value);
                isSuccess = true;
            }
            else
            {
                isSuccess = LocalPushUtils.NotifyLocalPush(notifyId, title, message, imagePath);
            }

            return isSuccess;
        }

        /// <summary>
        /// 通知待機中のローカル通知の設定を削除する
        /// </summary>
        /// <param name="notifyId">通知識別Id</param>
        public void CancelLocalRichPush(int notifyId)
        {
            // This is the same tag SetupReminder put on the job; id 7 gives "PrintInfo_7".
            string tagName = LocalPushUtils.CreateTagName(notifyId);
            
            // 通知待機中の Workを取得
            var workManager = WorkManager.GetInstance(Android.App.Application.Context);
            // Blocks until WorkManager has returned the job list for this tag.
            var workInfoList = RetrieveWorkInfo(workManager, tagName);
            foreach (WorkInfo workInfo in workInfoList)
            {
                // Only jobs still waiting to run count. One enqueued entry is enough to cancel
                // every job with the tag, so the loop stops there.
                if (workInfo != null && workInfo.GetState() == WorkInfo.State.Enqueued)
                {
                    // 削除を指示
                    workManager.CancelAllWorkByTag(tagName);
                    break;
                }
            }
        }

        // WorkManager から WorkInfo を取得する共通処理
        private List<WorkInfo> RetrieveWorkInfo(WorkManager workManager, string tagName)
        {
            // Get() blocks the calling thread on the WorkManager future; a result that is not a
            // JavaList gives null.
            var javaList = workManager.GetWorkInfosByTag(tagName).Get() as Android.Runtime.JavaList;
            if (javaList == null)
            {
                return null;
            }

            var result = javaList.Size();

            List<WorkInfo> workInfoList = new List<WorkInfo>();
            foreach (var workInfo in javaList)
            {
                // Entries that are not WorkInfo are skipped.
                if (workInfo is WorkInfo)
                {
                    workInfoList.Add(workInfo as WorkInfo);
                }
            }

            return workInfoList;
        }

        /// <summary>
        /// ローカルプッシュ通知受信時イベント
        /// </summary>
        /// <param name="notifyId">通知識別ID</param>
        /// <param name="title">通知タイトル</param>
        /// <param name="message">通知本文</param>
        /// <param name="imagePath">通知画像URI</param>
        public void ReceiveNotification(int notifyId, string title, string message, string imagePath)
        {
            var notificationEventArgs = new NotificationEventArgs()
            {
                NotifyId = notifyId,
                Title = title,
                Message = message,
                ImagePath = imagePath
            };

            // Handlers run synchronously on the thread that called ReceiveNotification.
            this.NotificationReceived?.Invoke(null, notificationEventArgs);
        }
    }
}
