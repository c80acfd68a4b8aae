/*
 * Logs a named analytics event with optional parameters, which default to null.
 */
namespace ParentsApp.Services.Analytics;

public interface IFirebaseAnalyticsService
{
    void LogEvent(string eventName, Dictionary<string, object> eventParams = null);
}
