using System.Collections.Generic;
using System.Linq;
using Com.Appsflyer;
using ParentsApp.Common;
using ParentsApp.Services.AppCache;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Droid
{
    /// <summary>
    /// AppsFlyerのコンバージョンデータを受け取るリスナーです。
    /// インストール前にタップされたリンク（ディファードディープリンク）のパラメータを、初回起動時にディープリンクのクエリとして保持します。
    /// </summary>
    public class AppsFlyerConversionDelegate : Java.Lang.Object, IAppsFlyerConversionListener
    {
        /// <summary>
        /// インストール後の初回起動かどうかのキー
        /// </summary>
        private readonly string keyIsFirstLaunch = "is_first_launch";

        /// <summary>
        /// ディープリンクの遷移先のキー
        /// </summary>
        private readonly string keyTo = "to";

        /// <summary>
        /// コンバージョンデータを受け取ります。初回起動でリンクの遷移先があれば、リンクのパラメータをクエリにして保持します。
        /// </summary>
        /// <param name="conversionData">コンバージョンデータ</param>
        public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> conversionData)
        {
            if (conversionData == null
                || !conversionData.TryGetValue(keyIsFirstLaunch, out var isFirstLaunch) || isFirstLaunch?.ToString() != "true"
                || !conversionData.TryGetValue(keyTo, out var to) || string.IsNullOrEmpty(to?.ToString()))
            {
                return;
            }
            var query = string.Join("&", conversionData.Select(pair => $"{System.Uri.EscapeDataString(pair.Key)}={System.Uri.EscapeDataString(pair.Value?.ToString() ?? string.Empty)}"));
            ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery = query;
        }

        /// <summary>
        /// コンバージョンデータの取得失敗
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        public void OnConversionDataFail(string errorMessage)
        {
            LogUtil.OutputLogOfDebugClass($"OnConversionDataFail: {errorMessage}", this);
        }

        /// <summary>
        /// インストール済みでリンクから起動された時のデータ。アプリリンクは DeeplinkActivity で処理するため、ここでは何もしません。
        /// </summary>
        /// <param name="attributionData">リンクのデータ</param>
        public void OnAppOpenAttribution(IDictionary<string, string> attributionData)
        {
        }

        /// <summary>
        /// リンクのデータの取得失敗
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        public void OnAttributionFailure(string errorMessage)
        {
            LogUtil.OutputLogOfDebugClass($"OnAttributionFailure: {errorMessage}", this);
        }
    }
}
