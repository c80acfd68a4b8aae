/*
 * Routes home icon actions for the noauth case through the same base class, with web view and
 * external browser actions handled as in the sibling class. Every confirmation path here calls
 * CommonUtil.IconConfirmAccountAndMemberAsync. Print, type diagnosis and connection talk go
 * straight to ConfirmAccountAsync with a RegisterTransitionPage value chosen for each action.
 * Methods that take a URL return early on null or empty input, except
 * OpenLearningStateWithoutModal.
 */
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Types;

namespace ParentsApp.Services.IconAction;

public sealed class IconActionForNoauthService : IconActionBaseService
{
    public IconActionForNoauthService(Models.IconActionRequestModel request) : base(request)
    {
    }

    /// <summary>
    /// 受験活動支援 CT-1011
    /// </summary>
    public override async Task OpenActivitySupport(string url, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // The measure event fires only after the web view call has returned, and it uses the same
        // url.
        await ShowWebViewAsync(url);
        await MeasureUtils.MeasureEvent(url, WebViewEventName);
    }

    /// <summary>
    /// 担任教師への個別相談 CT-1012
    /// </summary>
    public override async Task OpenConsultationIndividual(string url, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        await ShowWebViewAsync(url);
        await MeasureUtils.MeasureEvent(url, WebViewEventName);
    }

    /// <summary>
    /// ご相談窓口のご案内 CT-2011
    /// </summary>
    public override async Task OpenContact(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // For example, a ParentSerial of 45 makes the appended query transit=app&s_app_id=45.
        url = UriHelper.CombineQuery(url, $"transit=app&s_app_id={Request.ParentSerial}");

        await AppEssentialService.OpenAsync(url,
            new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
            {
                LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
            });
    }

    /// <summary>
    /// 教育素材ダウンロードサービス CT-3011
    /// </summary>
    public override async Task OpenEducationMaterials(string url, int iconNo, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // The member-login flag is reset to false before the account-and-member confirmation
        // begins.
        AppCacheService.IsFinishedMemberLogin = false;

        // The icon number is passed as text, so icon 7 becomes "7".
        await CommonUtil.IconConfirmAccountAndMemberAsync(url, iconNo.ToString());
    }

    /// <summary>
    /// 学習状況報告シート CT-3012
    /// </summary>
    public override async Task OpenLearningState(string url, int iconNo)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        AppCacheService.IsFinishedMemberLogin = false;


        await CommonUtil.IconConfirmAccountAndMemberAsync(url, iconNo.ToString());
    }

    /// <summary>
    /// 学習状況シート CS-3012
    /// </summary>
    public override async Task OpenLearningStateWithoutModal(string url)
    {
        await Task.Delay(10);
    }

    /// <summary>
    /// 講義室ルール CT-3013
    /// </summary>
    public override async Task OpenLectureRules(string url, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        await ShowWebViewAsync(url);
        await MeasureUtils.MeasureEvent(url, WebViewEventName);
    }

    /// <summary>
    /// マナビライブラリ CT-3014
    /// </summary>
    public override async Task OpenManabiLibrary(string url, int iconNo, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        var completedUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);

        IList<string> relationTags = Models.Types.StyleType.Find(Request.Child.StyleCode).RelationTags;

        // With ZM_ALL the original url goes to the account-and-member confirmation; otherwise
        // completedUrl, with the measure query, opens in an external browser.
        if (relationTags.Contains("ZM_ALL"))
        {
            AppCacheService.IsFinishedMemberLogin = false;
            await CommonUtil.IconConfirmAccountAndMemberAsync(url, iconNo.ToString());
        }
        else
        {
            await AppEssentialService.OpenAsync(completedUrl,
                new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
                {
                    LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                    TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
                });
        }
    }

    /// <summary>
    /// 運営教室への問い合わせ CT-4011
    /// </summary>
    public override async Task OpenOperation(string url, int iconNo, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // Here OpenOperation resets the member-login flag before confirming, as the other
        // confirmation paths in this class do.
        AppCacheService.IsFinishedMemberLogin = false;
        await CommonUtil.IconConfirmAccountAndMemberAsync(url, iconNo.ToString());
    }

    /// <summary>
    /// 印刷サービス
    /// </summary>
    public override async Task OpenPrintAsync()
    {
        // Print does not navigate to any tab here; it only starts account confirmation with the
        // PrintManager transition page.
        await ConfirmAccountAsync(Common.TypeEnum.RegisterTransitionPage.PrintManager);
    }

    /// <summary>
    /// 診断タイプ別診断
    /// </summary>
    public override async Task OpenTypeDiagnostic()
    {
        // No single sign-on URL is built here; the DiagnosisByType transition page is handed to
        // account confirmation instead.
        await ConfirmAccountAsync(Common.TypeEnum.RegisterTransitionPage.DiagnosisByType);
    }

    /// <summary>
    /// サービス等は認証解除会員の場合、URDLに外部ブラウザに遷移される
    /// </summary>

    public override async Task OpenService(string url, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // The measure query is added before the page opens externally with the title shown.
        var completedUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);

        await AppEssentialService.OpenAsync(completedUrl,
            new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
            {
                LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
            });
    }

    public override async Task OpenOptionService(string url, TabIndexEnum origin)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // The url opens externally as given, with no measure query appended.
        await AppEssentialService.OpenAsync(url,
            new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
            {
                LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
            });
    }

    /// <summary>
    /// スタイルタイプがZM_ALLの場合は、認証が解除されて開く
    /// </summary>
    public override async Task OpenCourseRegistration(int iconNo, TabIndexEnum origin)
    {
        IList<string> relationTags = Models.Types.StyleType.Find(Request.Child.StyleCode).RelationTags;
        // Without the ZM_ALL tag, this method does nothing; with it, confirmation runs with an
        // empty url.
        if (relationTags.Contains("ZM_ALL"))
        {
            await CommonUtil.IconConfirmAccountAndMemberAsync("", iconNo.ToString());
        }
    }

    /// <summary>
    /// 保護者（未認証）
    /// なんでもコンサルにまだ会員登録していないためアカウント登録フローから始められます。
    /// </summary>
    public override async Task OpenConnectionTalk(int iconNo, TabIndexEnum origin, bool isDeeplink)
    {
        // The deeplink flag only selects which transition page is passed; no alert is shown on
        // either path.
        if (isDeeplink)
        {
            await ConfirmAccountAsync(Common.TypeEnum.RegisterTransitionPage.ConnectionTalkDeeplink);
        }
        else
        {
            await ConfirmAccountAsync(Common.TypeEnum.RegisterTransitionPage.ConnectionTalkHome);
        }
    }

    public override async Task OpenLearningStateTouch(string url, TabIndexEnum origin)
    {
        // Uses the fixed icon number 26 through OpenLearningState, so an empty url returns without
        // any action.
        await OpenLearningState(url, 26);
    }
}
