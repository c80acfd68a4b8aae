/*
 * Sends a Tealium event with the given name and no extra data. Any exception is caught and
 * dropped, so a tracking failure never reaches the caller.
 */
using System;
using ParentsApp.Common;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// 起動画面のViewModelHelper
    /// </summary>
    public class StartUpViewModelHelper
    {
        public StartUpViewModelHelper()
        {
        }

        /// <summary>
        /// Tealium計測
        /// </summary>
        public void MeasureEvent(string eventName)
        {
            try
            {
                TealiumSettings.TrackEvent(eventName, null);
            }
            catch (Exception)
            {
                // Tealium計測は計測失敗してもユーザー動作に影響しないため、クリティカルではないので握りつぶす
            }
        }
    }
}
