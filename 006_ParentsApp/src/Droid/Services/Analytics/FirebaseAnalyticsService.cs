/*
 * Sends analytics events through the Firebase Analytics instance held in a process-wide singleton,
 * turning the parameter dictionary into an Android Bundle. The instance is read from the singleton
 * on every call. Every exception is swallowed, so an unset instance or a bad value drops the event
 * silently.
 */
using Android.App;
using Android.OS;
using Firebase.Analytics;


namespace ParentsApp.Droid.Services.Analytics
{
    /// <summary>
    /// Androidでのfirebase analyticsのサービスの実装です。
    /// </summary>
    public class FirebaseAnalyticsService : ParentsApp.Services.Analytics.IFirebaseAnalyticsService
    {
        /// <summary>
        /// イベントを送信します。
        /// </summary>
        /// <param name="eventName">firebase analytics イベント名</param>
        /// <param name="eventParams">イベントにひもづく辞書</param>
        public void LogEvent(string eventName, Dictionary<string, object>? eventParams = null)
        {
            try
            {
                // A null or empty event name returns without sending anything.
                if (string.IsNullOrEmpty(eventName))
                {
                    return;
                }

                FirebaseAnalytics instance = FirebaseAnalyticsSingleton.GetInstance.Analytics;
                Bundle eventBundle = new Bundle();
                
                if(eventParams != null)
                {
                    foreach (KeyValuePair<string, object> keyValue in eventParams)
                    {
                        // Only string and int values are copied into the Bundle; values of any
                        // other type, such as long or bool, are left out. A null value throws
                        // here, and the catch then drops the whole event.
                        if (keyValue.Value.GetType() == typeof(string))
                        {
                            eventBundle.PutString(keyValue.Key, (string)keyValue.Value);
                        }

                        if (keyValue.Value.GetType() == typeof(int))
                        {
                            eventBundle.PutInt(keyValue.Key, (int)keyValue.Value);
                        }
                    }
                }

                instance.LogEvent(eventName, eventBundle);
            }
            catch(Exception)
            {

            }
        }
    }

    public class FirebaseAnalyticsSingleton
    {
        /// <summary>
        /// Single shared instance created on first use; its Analytics and Activity properties start
        /// null until assigned.
        /// </summary>
        public static FirebaseAnalyticsSingleton GetInstance{ get; } = new FirebaseAnalyticsSingleton();

        private FirebaseAnalyticsSingleton()
        {
        }

        public FirebaseAnalytics Analytics { get; set; }

        public Activity Activity { get; set; }
    }
}
