/*
 * Abstraction for sending a named event with optional string parameters to AppsFlyer; the
 * parameters default to null when omitted.
 */
using System.Collections.Generic;

namespace ParentsApp.Services.AppsFlyer
{
    public interface IAppsFlyerService
    {
        /// <summary>
        /// AppsFlyerイベントタグ送信
        /// </summary>
        /// <param name="eventName">イベント名</param>
        /// <param name="eventObjects">イベントパラメータ</param>
        void LogEvent(string eventName, Dictionary<string, string> eventObjects = null);
    }
}
