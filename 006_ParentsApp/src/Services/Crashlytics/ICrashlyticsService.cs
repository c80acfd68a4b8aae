/*
 * Records exceptions with optional extra text and reports whether an exception is a Java IO
 * exception.
 */
using System;
namespace ParentsApp.Services.Crashlytics
{
    /// <summary>
    /// Crashlytics記録用の共通クラス
    /// </summary>
    public interface ICrashlyticsService
    {
        void RecordException(Exception ex, string optional = null);
        bool IsJavaIOException(Exception ex);
    }
}
