/*
 * Routes home icon actions to one of four destinations: the in-app web view, an external browser,
 * a member confirmation flow, or the main view. Most methods that take a URL return at once when
 * it is null or empty. Web view actions are measured with MeasureUtils after the view is shown.
 * Contact, service and option pages open externally with the title bar visible. Education
 * materials, learning state, operation, and ZM_ALL-tagged library or course registration go
 * through CommonUtil.IconConfirmMemberAsync with the icon number as a string.
 */
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Types;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.ViewModels;

namespace ParentsApp.Services.IconAction;

public sealed class IconActionForAuthNonMemberService : IconActionBaseService
{
    public IconActionForAuthNonMemberService(Models.IconActionRequestModel request) : base(request)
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

        // The measure event is sent only after ShowWebViewAsync has completed, and it uses the
        // same url that was shown.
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

        // With a ParentSerial of 123, the query appended through CombineQuery is
        // transit=app&s_app_id=123.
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

        // The cached member-login flag is set to false before the confirmation flow starts, so the
        // flow begins from an unfinished login state.
        AppCacheService.IsFinishedMemberLogin = false;

        await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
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

        await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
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

        // completedUrl, with the measure query, is used only on the external-browser branch; the
        // ZM_ALL branch passes the original url to the confirmation flow.
        var completedUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);

        // StyleType.Find maps the child's style code to a style type, and the presence of the
        // ZM_ALL tag in its RelationTags selects the branch.
        IList<string> relationTags = Models.Types.StyleType.Find(Request.Child.StyleCode).RelationTags;

        if (relationTags.Contains("ZM_ALL"))
        {
            AppCacheService.IsFinishedMemberLogin = false;
            await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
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

        await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
    }

    /// <summary>
    /// 印刷サービス
    /// </summary>
    public override async Task OpenPrintAsync()
    {
        AppCacheService.IsFinishedMemberLogin = false;
        // On Android the root page is first replaced with MainViewModel. Then, on every platform,
        // the main view is opened on the Print tab.
        if (DeviceUtils.IsAndroid())
        {
            await NavigationService.ReplaceRootPage<MainViewModel>();
        }

        await NavigationService.NavigateToMainView(TabIndexEnum.Print);
    }

    /// <summary>
    /// 診断タイプ別診断
    /// </summary>
    public override async Task OpenTypeDiagnostic()
    {
        string completedUrl =
            await new ParentSingleSignOnService().Execute(DiagnosisTypeURL);
        await ShowWebViewAsync(completedUrl, true);
        // The family key info is cleared about one second later on a background task that is not
        // awaited, so this method returns before the clear runs.
        _ = Task.Run(async () =>
        {
            await Task.Delay(1000);
            AppCacheService.ClearFamilyKeyInfo();
        });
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

        // The measure query parameters are appended before the page opens in an external browser.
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

        // Unlike OpenService, the url is opened exactly as given, with no measure query added.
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
        // Styles without the ZM_ALL tag do nothing. With the tag, the confirmation flow starts
        // with an empty url and the icon number.
        if (relationTags.Contains("ZM_ALL"))
        {
            await CommonUtil.IconConfirmMemberAsync("", iconNo.ToString());
        }
    }

    public override async Task OpenConnectionTalk(int iconNo, TabIndexEnum origin, bool isDeeplink)
    {
        // The alert is shown only when the action is not a deeplink and StyleType.isShogakuTouch
        // rejects the child's style code. The code is read with null-conditional access, so a null
        // Request or Child still reaches that check. In every case the connection talk is then
        // opened with false.
        if (!isDeeplink)
        {
            if (!StyleType.isShogakuTouch(Request?.Child?.StyleCode))
            {
                await AppEssentialService.DisplayAlert(Const.TITLE_CONNECTION_TALK, Const.MESSAGE_CONNECTION_TALK,
                    Const.POPUP_OK);
            }
        }

        await CommonWebViewUtil.OpenConnectionTalk(false);
    }

    public override async Task OpenLearningStateTouch(string url, TabIndexEnum origin)
    {
        // Delegates with the fixed icon number 26, so the empty-url check and the member-login
        // reset in OpenLearningState also apply here.
        await OpenLearningState(url, 26);
    }
}
