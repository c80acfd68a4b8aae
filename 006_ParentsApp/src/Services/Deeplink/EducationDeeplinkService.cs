/*
 * Handles "info_list" deep links. When the main view is current, it marks the cache and reads
 * content_id. It waits until the education info-area view model reports that it exists, then
 * broadcasts a message that opens that education article. It clears any deferred deep link query,
 * so the base Process closes the loading popup itself after one second.
 */
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Messenger;
using ParentsApp.Services.AppCache;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Views;
using System.Collections.Specialized;

namespace ParentsApp.Services.Deeplink
{
    /// <summary>
    /// 教育とそだて画面DeeplinkPathを処理を処理するサービス。
    /// </summary>
    public class EducationDeeplinkService : DeepLinkService
    {
        private readonly IAppCacheService appCacheService;

        /// <inheritdoc/>
        public EducationDeeplinkService() : base()
        {
            appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        }

        /// <inheritdoc/>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <inheritdoc/>
        protected override async Task Execute(NameValueCollection query)
        {
            if (CustomNavigationView.CurrentPage is MainView)
            {
                // ビュワー画面が表示されている場合のdeepLink対策
                appCacheService.IsDisplayMemberChildLoginFromDeeplink = true;

                // content_id is read before waiting. It is null when the link has no such
                // parameter.
                var contentId = query.Get("content_id");

                // EducationInfoListViewModelの初期化が完了するまで待つ
                int spendTime = 0;
                // The wait runs 500 ms per pass and stops after at most ten passes, or 5000 ms.
                // The message is sent whether or not the view model was created.
                var waitTime = 500;
                var maxWaitTime = 5000;

                do
                {
                    if (BaseInfoAreaEducationViewModel.IsInfoAreaEducationVMCreated)
                    {
                        break;
                    }

                    await Task.Delay(waitTime);

                    spendTime += waitTime;
                } while (maxWaitTime > spendTime);

                WeakReferenceMessenger.Default.Send(new OpenEducationInfoDetailMessage(contentId));

                // Without this clearing, the base finally block would take its deferred-link
                // branch for this target.
                if (!string.IsNullOrEmpty(appCacheService.DeferredDeepLinkUriQuery))
                {
                    appCacheService.DeferredDeepLinkUriQuery = null;
                }
            }
        }

        /// <inheritdoc/>
        protected override void Terminate()
        {
            base.Terminate();
        }
    }
}
