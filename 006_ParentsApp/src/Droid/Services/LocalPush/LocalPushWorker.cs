/*
 * Runs when a scheduled reminder's delay ends. It reads the notification fields from its
 * WorkManager input data and shows the notification through LocalPushUtils. The notification is
 * posted on a separate task and success is reported at once, so an exception while posting does
 * not change the job's result.
 */
using Android.Content;
using AndroidX.Work;
using ParentsApp.Droid.Services.LocalPush;
using System.Threading.Tasks;

namespace ParentsApp.Droid.Services.LocalPush
{
    public class LocalPushWorker : Worker
    {
        Data _data;
        Context _context;
        public static readonly string NAME_WORKER = "ParentsApp.Droid.Services.LocalPush.LocalPushWorker";

        public LocalPushWorker(Context context, WorkerParameters param) : base(context, param)
        {
            _context = context;
            _data = param.InputData;
        }

        public override Result DoWork()
        {
            // A missing id reads as 0 and missing strings read as null; the same keys were written
            // by SetupReminder.
            int notifyId = _data.GetInt(LocalPushConst.PARAM_NOTIFICATION_ID, 0);
            string title = _data.GetString(LocalPushConst.PARAM_NOTIFICATION_TITLE);
            string content = _data.GetString(LocalPushConst.PARAM_NOTIFICATION_CONTENT);
            string imagePath = _data.GetString(LocalPushConst.PARAM_NOTIFICATION_IMAGE_PATH);

            Task.Run(() =>
            {
                LocalPushUtils.NotifyLocalPush(notifyId, title, content, imagePath);
            });

            return Result.InvokeSuccess();
        }
    }
}
