/*
 * Forwards an event and its string parameters to the AppsFlyer SDK, using the application context.
 */
using Android.App;
using Com.Appsflyer;

namespace ParentsApp.Droid.Services.AppsFlyer
{
    /// <summary>
    /// Androidでのapp’s Flyerのサービスの実装です。
    /// </summary>
    public class AppsFlyerService : ParentsApp.Services.AppsFlyer.IAppsFlyerService
    {

        /// <summary>
        /// イベントを送信します。
        /// </summary>
        /// <param name="eventName">app’s Flyer イベント名</param>
        /// <param name="eventObjects">イベントにひもづく辞書</param>
        public void LogEvent(string eventName, Dictionary<string, string> eventObjects = null)
        {
            // Android
            // https://support.appsflyer.com/hc/ja/articles/207032046-Android-SDK%E3%81%AE%E8%B3%87%E6%96%99-%E3%82%A4%E3%83%99%E3%83%B3%E3%83%88%E3%83%87%E3%83%BC%E3%82%BF%E3%81%AE%E6%8E%A2%E3%82%A4%E3%83%99%E3%83%B3%E3%83%88%E5%90%8D///server-to-server-events
            var context = Android.App.Application.Context;
            // Each string value is converted to a Java.Lang.Object for the SDK map. A null
            // eventObjects sends the event with an empty map, and the source keys are unique, so
            // Add here cannot meet a duplicate.
            Dictionary<string, Java.Lang.Object> javaDictionary = new Dictionary<string, Java.Lang.Object>();

            if (eventObjects != null)
            {
                foreach (KeyValuePair<string, string> keyValue in eventObjects)
                {
                    javaDictionary.Add(keyValue.Key, keyValue.Value);
                }
            }

            // Exceptions from the SDK call are not caught here and reach the caller.
            AppsFlyerLib.Instance.LogEvent(context, eventName, javaDictionary);
        }
    }
}
