/*
 * Records an exception to Firebase Crashlytics together with custom keys. The keys hold a message
 * built from the exception text and the optional text, plus the error code and content for the
 * app's two web API exception types. The constructor resolves the app cache service once, and its
 * app start time is attached to each report.
 */
using Android.Runtime;
using Firebase.Crashlytics;
using Java.IO;
using Java.Lang;
using ParentsApp.Exceptions;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels.Base;
using System;

namespace ParentsApp.Droid.Services.Crashlytics
{
    ///<summary>
    /// クラッシュレポート記録サービス
    /// </summary>
    public class CrashlyticsService : ICrashlyticsService
    {
        private IAppCacheService _appCacheService;
        public CrashlyticsService()
            : base()
        {
            // Resolved once at construction, and reused by every later report for the app start
            // time.
            _appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        }

        /// <summary>
        /// クラッシュレポートを記録する
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="optional">付加情報</param>
        public void RecordException(System.Exception ex, string optional = null)
        {
            FirebaseCrashlytics crashlytics = FirebaseCrashlytics.Instance;

            try
            {
                string message = ex.Message != null ? ex.Message : string.Empty;
                // The optional text is appended directly with no separator, so message "Timeout"
                // and optional "[Home]" give "Timeout[Home]".
                message = optional != null ? message + optional : message;

                // 独自例外
                if (ex is ServiceWebApiException)
                {
                    // The error code and content are appended after ", " separators, for example
                    // "Timeout, 500, <content>".
                    var castEx = ex as ServiceWebApiException;
                    message = message + ", " + castEx.ErrorCode;
                    message = message + ", " + castEx.Content;
                }
                if (ex is ServiceAuthApiException)
                {
                    // For auth API errors, the content is expanded into its Value and Name members
                    // instead of being appended whole.
                    var castEx = ex as ServiceAuthApiException;
                    message = message + ", " + castEx.ErrorCode;
                    message = message + ", " + castEx.Content.Value + ", " + castEx.Content.Name;
                }

                // The custom keys are set before RecordException so that they go out with this
                // recorded exception.
                crashlytics.SetCustomKey("Message", message);
                crashlytics.SetCustomKey("StackTrace", ex.StackTrace);
                crashlytics.SetCustomKey("AppStartDateTime", _appCacheService.AppStartDateTime);
                crashlytics.SetCustomKey("Detail", ex.ToString());

                // Throwable.FromException wraps the managed exception as a Java throwable, which
                // the Java Crashlytics API can record.
                crashlytics.RecordException(Throwable.FromException(ex));
            }
            catch(System.Exception e)
            {
                // ex.StackTrace でNull参照になり exの出力が行われないバグがある
                // StackTraceで例外が発生した記録をRecordExceptionで記録しない
            }
        }

        /// <summary>
        /// Java.IO例外をチェックする
        /// </summary>
        /// <param name="ex">例外</param>
        public bool IsJavaIOException(System.Exception ex)
        {
            // Returns true for Java.IO.IOException and its subclasses; managed System.IO
            // exceptions give false.
            return ex is Java.IO.IOException ? true : false;
        }
    }
}
