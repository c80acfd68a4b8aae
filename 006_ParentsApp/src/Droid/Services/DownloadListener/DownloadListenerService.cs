/*
 * Hands a WebView download to the system DownloadManager along with the page's cookies, then polls
 * the queued download until it ends. On success it opens the system downloads screen through the
 * stored context; on failure it shows a toast. A SecurityException while queueing shows a
 * permission alert instead. The downloadId field links the enqueue in OnDownloadStart to the
 * status query in HandleDownload.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using System.Threading.Tasks;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;
using ParentsApp.Services;
using ParentsApp.Common;
using Microsoft.Maui.Controls;

namespace ParentsApp.Droid.Services.DownloadListener
{
    // ダウンロード時にアプリ内ブラウザでダウンロードして開く処理
    public class DownloadListenerService : Java.Lang.Object, IDownloadListener
    {
        Context context;
        /// <summary>
        /// Set by Enqueue and read by HandleDownload to filter the status query to this download.
        /// </summary>
        long downloadId;

        public DownloadListenerService(Context context)
        {
            this.context = context;
        }

        public void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
        {
            try
            {
                // The file name comes from the URL, the Content-Disposition header and the MIME
                // type, and becomes the target name in the public Downloads folder.
                var fileName = URLUtil.GuessFileName(url, contentDisposition, mimetype);

                var androidCookieManager = CookieManager.Instance;
                // The WebView's cookies for this URL are forwarded so that the download request
                // carries the same session.
                var cookie = androidCookieManager.GetCookie(url);

                var request = new DownloadManager.Request(
                    Uri.Parse(url));
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                request.SetDestinationInExternalPublicDir(Environment.DirectoryDownloads, fileName);

                DownloadManager dm = (DownloadManager)Android.App.Application.Context.GetSystemService(Context.DownloadService);

                request.AddRequestHeader("Cookie", cookie);
                downloadId = dm.Enqueue(request);
                // Not awaited, so polling goes on asynchronously after OnDownloadStart returns.
                HandleDownload(dm);
            }
            catch (Java.Lang.SecurityException)
            {
                // Only a SecurityException from the steps above is caught here; it shows the
                // permission error alert and nothing is queued after the failing step.
                Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(ParentsApp.Common.Const.DOWNLOAD_PERMISSION_ERROR_TITLE, ParentsApp.Common.Const.DOWNLOAD_PERMISSION_ERROR_MESSAGE, ParentsApp.Common.Const.POPUP_OK);
            }
        }

        protected async Task HandleDownload(DownloadManager dm)
        {
            //ダウンロード完了または失敗した時に通知する場合はQueryの呼び出し
            DownloadManager.Query query = new DownloadManager.Query();
            // The query is filtered by the id of the download just enqueued, so MoveToFirst reads
            // this download.
            query.SetFilterById(downloadId);
            // All five statuses are included so the cursor returns the download's row at every
            // stage, and the loop can see both Successful and Failed.
            query.SetFilterByStatus(DownloadStatus.Successful | DownloadStatus.Running | DownloadStatus.Failed | DownloadStatus.Paused | DownloadStatus.Pending);

            var isDownLoading = true;
            while (isDownLoading)
            {
                // The status is checked every 300 ms. While the download is running, paused or
                // pending, or its row is not found, the loop simply repeats.
                await Task.Delay(300);

                var mCursor = dm.InvokeQuery(query);
                if (mCursor.MoveToFirst())
                {
                    var statusIndex = mCursor.GetInt(mCursor.GetColumnIndex(DownloadManager.ColumnStatus));
                    if ((int)DownloadStatus.Successful == statusIndex)// ダウンロード成功
                    {
                        isDownLoading = false;
                    }
                    else if ((int)DownloadStatus.Failed == statusIndex)// ダウンロード失敗
                    {
                        DependencyService.Get<ParentsApp.Services.IMessageService>().ShowToast(Const.DOWNLOAD_ERROR_MESSAGE, false);
                        return;
                    }
                }
            }

            // Reached only after success; opens the system list of downloads.
            var intent = new Intent(DownloadManager.ActionViewDownloads);
            context.StartActivity(intent);
        }
    }
}
