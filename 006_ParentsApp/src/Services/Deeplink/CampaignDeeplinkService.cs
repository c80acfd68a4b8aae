/*
 * Handles "eventlist" deep links. When the main view is current, it marks the cache and waits
 * until the campaign info-area view model reports that it exists. It then broadcasts a message
 * that opens the campaign detail for the link's content_id. It clears any deferred deep link
 * query, so the base Process takes its plain popup-closing path.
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
    /// キャンペーン画面DeeplinkPathを処理を処理するサービス。
    /// </summary>
    public class CampaignDeeplinkService : DeepLinkService
    {
        private readonly IAppCacheService appCacheService;

        /// <inheritdoc/>
        public CampaignDeeplinkService() : base()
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

                // CampaignViewModelの初期化が完了するまで待つ
                int spendTime = 0;
                // The loop checks first, then waits 500 ms per pass. It exits once 5000 ms have
                // been spent, which means at most ten waits. After ten waits spendTime is 5000 and
                // the condition fails. The message is then sent even if the view model never
                // appeared.
                var waitTime = 500;
                var maxWaitTime = 5000;
                do
                {
                    if (BaseInfoAreaCampaignViewModel.IsInfoAreaCampaignVMCreated)
                    {
                        break;
                    }

                    await Task.Delay(waitTime);

                    spendTime += waitTime;
                } while (maxWaitTime > spendTime);

                // Get returns null when content_id is absent, and that null is sent as is.
                var contentId = query.Get("content_id");
                WeakReferenceMessenger.Default.Send(new OpenCampaignEventDetailMessage(contentId));

                // Clearing the deferred query makes the base class's finally block wait 1000 ms
                // and then close the loading popup itself.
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
