/*
 * Opens education and exam articles from the home info area and provides a shared fetch for their
 * list. A cell tap and an OpenEducationInfoDetailMessage carrying a content id both end in
 * openEducationLink. That method may stop at a member confirmation dialog, route to the community
 * screen, or open a browser, plain web view or comment web view, then records measurement under
 * subCategoryName. GetEducationInfo is static, so callers pass in the cache and the service, and
 * it picks the authenticated or no-auth call. Favorite toggles made in the web view update the
 * item and broadcast UpdateContentFavoriteStateMessage.
 */
using System;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Password;
using ParentsApp.Services;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Education;
using ParentsApp.Services.Settings;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;
using MModalService = ParentsApp.Services.ModalService;
using ParentsApp.Models;
using ParentsApp.Models.Child;
using ParentsApp.Models.Measure;

namespace ParentsApp.ViewModels.Home.InfoArea.Base
{
    public class BaseInfoAreaEducationViewModel : BaseInfoAreaViewModel
    {
        protected IEducationService educationService;
        private EducationInfoResponseDataModel responseData;
        /// <summary>
        /// Category label used in measurement records; the web view request uses CategoryName
        /// instead.
        /// </summary>
        protected string subCategoryName;
        public BaseInfoAreaEducationViewModel(IAppCacheService appCacheService, ISettingsService settingsService, IEducationService educationService) : base(appCacheService, settingsService)
        {
            this.educationService = educationService;
            // Set the action when tapping the cell.
            OpenItemCommand.Subscribe(async (item) =>
            {
                // Cleared on each tap so that the member-login dialog check in openEducationLink
                // applies again; dialog and password callbacks call openEducationLink directly and
                // keep the current value.
                AppCacheService.IsFinishedMemberLogin = false;
                await openEducationLink(item as EducationInfoModel);
                await Task.Delay(TimeSpan.FromMilliseconds(200));
            });
            // Keyed on Application.Current, so only an instance that finds no existing
            // registration adds a handler. Detail requests are then served by that instance, and
            // only its OnOpenEducationDetail is invoked.
            if (!WeakReferenceMessenger.Default.IsRegistered<OpenEducationInfoDetailMessage>(Application.Current))
            {
                WeakReferenceMessenger.Default.Register<OpenEducationInfoDetailMessage>(Application.Current, async (r, m) =>
                {
                    await OpenEducationDetailAsync(m.Value);
                    // Awaited after the open attempt, even when that attempt was skipped or
                    // failed; a null callback awaits a completed task.
                    await (OnOpenEducationDetail?.Invoke() ?? Task.CompletedTask);
                });
            }
            IsInfoAreaEducationVMCreated = true;
        }
        /// <summary>
        /// Static flag set when any instance finishes construction; nothing here resets it.
        /// </summary>
        public static bool IsInfoAreaEducationVMCreated = false;
        /// <summary>
        /// 教育・受験記事詳細を開いた際の処理
        /// </summary>
        public Func<Task> OnOpenEducationDetail { get; set; }
        /// <summary>
        /// Fetch that depends only on its arguments: it takes school year, style and former-member
        /// flag from the child and sends both counts as strings, for example a scrollCount of 2
        /// becomes "2". session.Id is read only on the authenticated branch.
        /// </summary>
        public static async Task<EducationInfoResponseDataModel> GetEducationInfo(IAppCacheService appCacheService, IEducationService educationService, string tabNo, int firstFetchCount, string prefCode, ChildKeyInfoModel child, int scrollCount, SessionModel session)
        {
            EducationInfoRequestModel requestJsonModel = new EducationInfoRequestModel
            {
                PrefCode = prefCode,
                SchoolYearCode = child.SchoolYear,
                StyleCode = child.StyleCode,
                FormerMemberFlag = child.FormerMemberFlag,
                TabNo = tabNo,
                ScrollCount = scrollCount.ToString(),
                FirstFetchCount = firstFetchCount.ToString(),
            };
            EducationInfoResponseDataModel response = appCacheService.IsNoAuth
                ? await educationService.GetEducationInfoNoAuthAsync(requestJsonModel)
                : await educationService.GetEducationInfoAsync(requestJsonModel, session.Id);
            return response;
        }
        /// <summary>
        /// Only delegates to the base class and routes its exceptions to HandleException; no list
        /// is built here.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                await base.InitializeAsync(navigationData);
            }
            catch (Exception ex)
            {
                await HandleException(ex);
            }
        }
        /// <summary>
        /// Marks the list for a rebuild and drops the cached response.
        /// </summary>
        public override void RefreshViewModel()
        {
            IsListRefreshRequired = true;
            this.responseData = null;
        }
        private async Task openEducationLink(EducationInfoModel item)
        {
            // A null item returns before the try block, so the finally that resets the deeplink
            // login flag does not run in that case.
            if (item == null)
            {
                return;
            }

            try
            {
                // The content URL gets s_app_id set to the parent serial and transit=app appended.
                // The child is picked by using DisplayChildren as an index into Children, so that
                // value must be within the list's bounds.
                FamilyKeyInfoResponseDataModel familyKeyInfoData = await AccountUtil.PopFamilyKeyInfoAsync();
                //ContentUrl(外部パラメータ s_app_id, transit　追加)
                string contentUrl = UriHelper.CombineQuery(item.ContentUrl, $"s_app_id={familyKeyInfoData.ParentSerial}&transit=app");
                // ChildrenリストのCurrentChildインデックスで取得
                ChildKeyInfoModel targetChild = familyKeyInfoData.Children[settingsService.DisplayChildren];
                string contentCategory = CategoryName;
                string returnCode = string.Empty;
                // Items flagged for the member-child login dialog are gated until a member login
                // has finished: no-auth users get the account-and-member confirmation, and an
                // unfinished child registration gets the member confirmation. Both cases return,
                // and the callback can rerun openEducationLink.
                if (item.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !AppCacheService.IsFinishedMemberLogin)
                {
                    Action ShowMemberChildLoginCallback = async () => {
                        // Dialog表示でキャンセルした場合は再度コールバックを呼び出して同じダイアログを再描画させる
                        // コールはDelayは未実施
                        await openEducationLink(item);
                    };
                    if (AppCacheService.IsNoAuth)
                    {
                        await CommonUtil.EducationConfirmAccountAndMemberAsync(item, ShowMemberChildLoginCallback, CategoryName);
                        return;
                    }
                    if (targetChild.RegistrationStatus != ((int)NameRegistrationStatus.Finished).ToString())
                    {
                        await CommonUtil.EducationConfirmMemberAsync(item, ShowMemberChildLoginCallback, CategoryName);
                        return;
                    }
                }
                
                // Community URLs are handed to the community screen; measurement is recorded and
                // the web view path is skipped.
                if (await NavigationService.NavigateToCommunityIfNeeded(contentUrl, "home"))
                {
                    await MeasureUtils.MeasureWebContentWithChild(articleEventName,
                        new MeasureContentModel()
                        {
                            ContentId = item.ContentSerial,
                            ContentTitle = item.Title,
                            ContentCategory = subCategoryName,
                            ContentURL = item.ContentUrl,
                            ContentTags = item.ApproachTagMeasurementList,
                        });
                    return;
                }
                // Favorites are enabled only for items with a content serial, and a toggle is
                // broadcast so that other lists listening for the message update their copies.
                WebViewRequestModel webViewRequest = new WebViewRequestModel
                {
                    ContentUrl = contentUrl,
                    ContentSerial = item.ContentSerial,
                    ContentTitle = item.Title,
                    ContentCategory = contentCategory,
                    EducationInfoContentSerial = item.ContentSerial,
                    UseArticleFavorite = !String.IsNullOrEmpty(item.ContentSerial),
                    IsFavoriteArticle = item.IsFavorite,
                    FavoriteChangeAction = (isFavorite) =>
                    {
                        item.IsFavorite = isFavorite;
                        WeakReferenceMessenger.Default.Send<UpdateContentFavoriteStateMessage>(new((item.ContentSerial, isFavorite)));
                    },
                };
                // Items with comments enabled open the comment web view with the comment section
                // open and sorted by like count; others use the plain opener. Both return the code
                // checked below.
                if (CommentUtil.IsCommentDisplay(item.IsCommentDisplay))
                {
                    webViewRequest.CommentRequestModel = new CommentWebViewRequestModel
                    {
                        DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                        SortStatus = CommentSortStatusEnum.LikeCount
                    };
                    returnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(webViewRequest, targetChild.CustomerNumber, targetChild.RegistrationStatus, NavigationService);
                }
                else
                {
                    // コメント機能以外
                    returnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(webViewRequest, targetChild.CustomerNumber, targetChild.RegistrationStatus, NavigationService);
                }
                // リダイレクト判定を行う
                switch (returnCode)
                {
                    // For these codes a password modal is shown, and its callback reruns
                    // openEducationLink with the same item.
                    case "3":
                    case "6":
                        await MModalService.ShowPasswordModal(new PasswordPopupRequestModel
                        {
                            CustomerNumber = targetChild.CustomerNumber,
                            Origin = (int)EducationInfoConst.Origin.EducationInformationTopPage,
                            ReturnCode = returnCode,
                            Item = item,
                            URL = contentUrl,
                            CallbackAction = async () => await openEducationLink(item),
                        });
                        break;
                    // For these codes the content URL is recorded under WEBVIEW_EVENT_NAME.
                    case "2":
                    case "1":
                        // 計測用URLに変換
                        await MeasureUtils.MeasureEvent(contentUrl, WEBVIEW_EVENT_NAME);
                        break;
                    default:
                        break;
                }
                // Recorded on every path that reaches an opener, whatever code it returned.
                await MeasureUtils.MeasureWebContentWithChild(articleEventName,
                    new MeasureContentModel()
                    {
                        ContentId = webViewRequest.ContentSerial,
                        ContentTitle = webViewRequest.ContentTitle,
                        ContentCategory = subCategoryName,
                        ContentURL = webViewRequest.ContentUrl,
                        ContentTags = item.ApproachTagMeasurementList,
                    });
                // Scroll位置をFix/Keepする
                if (DeviceUtils.IsAndroid())
                {
                    // Set only on Android, and only after an article was opened through a browser
                    // or web view.
                    IsIgnoreInitializeAsync = true;
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex);
            }
            finally
            {
                // Runs for every attempt that gets past the null check, including the dialog and
                // community early returns.
                appCacheService.IsDisplayMemberChildLoginFromDeeplink = false;
            }
        }
        /// <summary>
        /// Fetches the article detail by serial and opens it; an empty id is ignored.
        /// </summary>
        private async Task OpenEducationDetailAsync(string contentId)
        {
            if (String.IsNullOrEmpty(contentId))
            {
                return;
            }
            try
            {
                EducationInfoDetailRequestModel requestJsonModel = new EducationInfoDetailRequestModel
                {
                    ContentSerial = contentId,
                };
                EducationInfoModel response = AppCacheService.IsNoAuth
                    ? await educationService.GetEducationInfoDetailNoAuthAsync(requestJsonModel)
                    : await educationService.GetEducationInfoDetailAsync(requestJsonModel, Session?.Id);
                await openEducationLink(response);
            }
            catch (Exception ex)
            {
                // Errors are only recorded to the crash reporting service and are not shown; if no
                // service resolves, recording is skipped.
                ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }
        /// <summary>
        /// Event name for MeasureEvent on return codes 1 and 2, while articleEventName is recorded
        /// for every opened article.
        /// </summary>
        private static readonly string WEBVIEW_EVENT_NAME = "webview_8.1.0";
        private readonly string articleEventName = "event_home_info_detail";
    }
}
