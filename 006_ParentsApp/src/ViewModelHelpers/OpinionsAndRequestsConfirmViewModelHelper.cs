/*
 * Sends the fixed event_send_requests Tealium event with no parameters. Any exception is recorded
 * to Crashlytics, when that service is registered, rather than reaching the caller.
 */
using System;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// OpinionsAndRequestsConfirmViewModelHelper
    /// </summary>
    public class OpinionsAndRequestsConfirmViewModelHelper
    {


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OpinionsAndRequestsConfirmViewModelHelper()
        {
        }

        #region Tealiumイベント
        /// <summary>
        /// 送信ボタンタップ時Tealium
        /// </summary>
        public void MeasureEvent()
        {
            try
            {
                // A null dictionary means the event carries no custom keys.
                TealiumSettings.TrackEvent("event_send_requests", null);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            }
        }
        #endregion
    }
}
