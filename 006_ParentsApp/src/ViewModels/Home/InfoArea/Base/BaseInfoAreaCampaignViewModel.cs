/*
 * Builds and maintains the home info area's campaign and event list, and opens an entry when it is
 * tapped. Items come from the campaign-event service, using the authenticated or the no-auth call,
 * and SetupCampaigns turns them into cell rows: two paired rows first, then one row per item, then
 * a trailing empty cell. A cell tap and an OpenCampaignEventDetailMessage carrying a content id
 * both end in openCampaign. That method may stop at a member confirmation dialog, route to the
 * community screen, or open a browser or web view and record measurement. Favorite changes made in
 * the web view are broadcast and written back into both the cached list and the displayed cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models.Auth;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Child;
using ParentsApp.Models.Family;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models;
using MModalService = ParentsApp.Services.ModalService;
using ParentsApp.Models.Measure;

namespace ParentsApp.ViewModels.Home.InfoArea.Base
{
    public class BaseInfoAreaCampaignViewModel : BaseInfoAreaViewModel
    {
        /// <summary>
        /// Used by GetCampaignInfo for the list and by OpenCampaignEventDetailAsync for a single
        /// entry; each picks the no-auth call when AppCacheService.IsNoAuth is set.
        /// </summary>
        protected ICampaignEventService campaignEventService;
        /// <summary>
        /// Category codes sent in every list request; GetCampaignInfo asks for both, so campaigns
        /// and events arrive together in one list.
        /// </summary>
        private const string ContentCategoryCodeCampaign = "01";
        private const string ContentCategoryCodeEvent = "02";
        /// <summary>
        /// Cached list, filled only by PreloadInfoEvent and cleared by RefreshViewModel. Null means
        /// nothing is cached, which also decides whether InitializeAsync shows the loading
        /// indicator.
        /// </summary>
        private List<ChildCampaignModel> responseData;
        /// <summary>
        /// Measurement event name recorded for every opened entry, including entries routed to the
        /// community screen.
        /// </summary>
        private readonly string articleEventName = "event_home_info_detail";
        public BaseInfoAreaCampaignViewModel(IAppCacheService appCacheService, ISettingsService settingsService, ICampaignEventService campaignEventService) : base(appCacheService, settingsService)
        {
            this.campaignEventService = campaignEventService;
            // Set the action when tapping the cell.
            OpenItemCommand.Subscribe(async (item) =>
            {
                // Cleared on each tap so that openCampaign checks the member-login dialog
                // condition again; dialog and password callbacks call openCampaign directly and
                // keep the current value.
                AppCacheService.IsFinishedMemberLogin = false;
                await openCampaign(item as ChildCampaignModel);
                await Task.Delay(TimeSpan.FromMilliseconds(200));
            });
            // Keyed on Application.Current rather than this. Once a handler for this message is
            // registered there, later instances skip registration, and detail requests are served
            // by the instance that registered.
            if (!WeakReferenceMessenger.Default.IsRegistered<OpenCampaignEventDetailMessage>(Application.Current))
            {
                WeakReferenceMessenger.Default.Register<OpenCampaignEventDetailMessage>(Application.Current, async (r, m) =>
                {
                    await OpenCampaignEventDetailAsync(m.Value);
                });
            }
            // Keyed on this, so each instance registers its own handler once. The message value
            // carries the content serial as Item1 and the new favorite state as Item2.
            if (!WeakReferenceMessenger.Default.IsRegistered<UpdateContentFavoriteStateMessage>(this))
            {
                WeakReferenceMessenger.Default.Register<UpdateContentFavoriteStateMessage>(this, async (r, m) =>
                {
                    try
                    {
                        // 初期取得済みの場合、responseDataの該当箇所を更新する（スクロールして再取得時に反映）
                        if (responseData != null)
                        {
                            // Updates every cached model with a matching serial, so rows rebuilt
                            // later from the cache show the new state.
                            foreach (var item in responseData.Where(x => x.Serial == m.Value.Item1))
                            {
                                item.IsFavorite = m.Value.Item2;
                            }
                        }
                        // 表示中のリストに該当コンテンツがある場合、Itemを更新する
                        if (Items != null)
                        {
                            foreach (var source in Items)
                            {
                                // One-cell rows expose CellData1, and two-cell rows also expose
                                // CellData2; other cell types, such as the title and empty cells,
                                // are skipped.
                                switch (source)
                                {
                                    case CampaignOneCellData celldata1:
                                        if (celldata1.CellData1.Serial == m.Value.Item1)
                                        {
                                            celldata1.CellData1.IsFavorite = m.Value.Item2;
                                        }
                                        continue;
                                    case CampaignTwoCellData celldata2:
                                        if (celldata2.CellData1.Serial == m.Value.Item1)
                                        {
                                            celldata2.CellData1.IsFavorite = m.Value.Item2;
                                        }
                                        else if (celldata2.CellData2?.Serial == m.Value.Item1)
                                        {
                                            celldata2.CellData2.IsFavorite = m.Value.Item2;
                                        }
                                        continue;
                                    default:
                                        continue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are routed to HandleException so they do not escape the async
                        // messenger callback.
                        await HandleException(ex);
                    }
                });
            }
            // Static flag set when any instance finishes construction; nothing here resets it.
            IsInfoAreaCampaignVMCreated = true;
        }
        public static bool IsInfoAreaCampaignVMCreated = false;
        /// <summary>
        /// Top padding applied only to the first two-cell row.
        /// </summary>
        private static readonly int TOP_PADDING = 20;
        // 横幅に対する2個表示セルの横幅の割合
        private static readonly double TWO_CELL_WIDTH_RATIO = 2.3;
        // 横幅に対する2個表示セルの高さの割合
        private static readonly double TWO_CELL_HEIGHT_RATIO = 0.74;
        /// <summary>
        /// Event name passed with the content URL to MeasureEvent when the opener returns code 1 or
        /// 2.
        /// </summary>
        private static readonly string WEBVIEW_EVENT_NAME = "webview_8.1.0";
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                // リスト更新
                RefreshListView();
                // Scroll位置初期化
                InitScrollPos();
                // The indicator shows only when nothing is cached, because a cached list makes the
                // load fast.
                IsVisibleIndicator = responseData == null;
                await base.InitializeAsync(navigationData);
                // Early exit keeps the current rows unless RefreshViewModel has requested a
                // rebuild or there are no rows. The finally block still clears IsBusy and the
                // indicator on this path and on exceptions.
                if (!IsListRefreshRequired && Items != null && Items.Count > 0)
                {
                    return;
                }
                loadingInfo.Initialize();
                var setup = await SetupCampaigns();
                SetItemsForAdapter(setup);
                IsListRefreshRequired = false;
            }
            catch (Exception ex)
            {
                await HandleException(ex);
            }
            finally
            {
                IsBusy = false;
                IsVisibleIndicator = false;
            }
        }
        /// <summary>
        /// Forces the next InitializeAsync to rebuild, and by dropping the cache it also forces a
        /// new fetch from the service.
        /// </summary>
        public override void RefreshViewModel()
        {
            IsListRefreshRequired = true;
            this.responseData = null;
        }
        /// <summary>
        /// Fetches ahead of display. It does nothing when rows already exist or the cache is
        /// filled; otherwise it stores the result so SetupCampaigns can reuse it.
        /// </summary>
        public override async Task PreloadInfoEvent()
        { 
            if (Items != null && Items.Count > 0)
            {
                return;
            }
            if (this.responseData == null)
            {
                loadingInfo.Initialize();
                this.responseData = await GetCampaignInfo(this.PrefCode, this.Interests, this.Child);
            }
        }
        protected virtual async Task openCampaign(ChildCampaignModel item)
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
                // The child is picked by using settingsService.DisplayChildren as an index into
                // Children, so that value must be within the list's bounds.
                FamilyKeyInfoResponseDataModel familyKeyInfoData = await AccountUtil.PopFamilyKeyInfoAsync();
                //ContentUrl(外部パラメータ s_app_id, transit　追加)
                string contentUrl = UriHelper.CombineQuery(item.ContentUrl, $"s_app_id={familyKeyInfoData.ParentSerial}&transit=app");
                // ChildrenリストのCurrentChildインデックスで取得
                ChildKeyInfoModel targetChild = familyKeyInfoData.Children[settingsService.DisplayChildren];
                // This label goes only into the web view request; the measurement records below
                // use CategoryName instead.
                string contentCategory = item.CategoryCode == ContentType.Campaign.Value ? Const.CATEGORY_LABEL_FOR_TEALIUM_ON_CAMPAIGN : Const.CATEGORY_LABEL_FOR_TEALIUM_ON_EVENT;
                string returnCode;
                // Items flagged for the member-child login dialog are gated until a member login
                // has finished. A no-auth user gets the account-and-member confirmation, and an
                // authenticated user whose child registration status is not Finished gets the
                // member confirmation. In both cases the method returns, and the callback can
                // rerun openCampaign with the same item.
                if (item.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !AppCacheService.IsFinishedMemberLogin)
                {
                    Action ShowMemberChildLoginCallback = async () =>
                    {
                        // Dialog表示でキャンセルした場合は再度コールバックを呼び出して同じダイアログを再描画させる
                        // コールはDelayは未実施
                        await openCampaign(item);
                    };

                    if (AppCacheService.IsNoAuth)
                    {
                        await CommonUtil.CampaignConfirmAccountAndMemberAsync(item, ShowMemberChildLoginCallback);
                        return;
                    }

                    if (targetChild.RegistrationStatus != ((int)NameRegistrationStatus.Finished).ToString())
                    {
                        await CommonUtil.CampaignConfirmMemberAsync(item, ShowMemberChildLoginCallback);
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
                            ContentId = item.Serial,
                            ContentTitle = item.Title,
                            ContentCategory = CategoryName,
                            ContentURL = item.ContentUrl,
                            ContentTags = item.ApproachTagMeasurementList,
                        });
                    return;
                }

                // Favorites are enabled only for items with a serial. Toggling one updates the
                // item and broadcasts the change, so the handler registered in the constructor
                // updates both the cache and the rows.
                WebViewRequestModel webViewRequest = new WebViewRequestModel
                {
                    ContentUrl = contentUrl,
                    ContentSerial = item.Serial,
                    ContentTitle = item.Title,
                    ContentCategory = contentCategory,
                    EducationInfoContentSerial = item.Serial,
                    UseArticleFavorite = !String.IsNullOrEmpty(item.Serial),
                    IsFavoriteArticle = item.IsFavorite,
                    FavoriteChangeAction = (isFavorite) =>
                    {
                        item.IsFavorite = isFavorite;
                        WeakReferenceMessenger.Default.Send<UpdateContentFavoriteStateMessage>(new((item.Serial, isFavorite)));
                    }
                };
                // The returned code selects the branch below; any code not listed falls through
                // without action.
                returnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(webViewRequest, targetChild.CustomerNumber, targetChild.RegistrationStatus, NavigationService);
                // リダイレクト判定を行う
                switch (returnCode)
                {
                    // For these codes a password modal is shown, and its callback reruns
                    // openCampaign with the same item and URL context.
                    case "6":
                    case "3":
                        await MModalService.ShowPasswordModal(new PasswordPopupRequestModel
                        {
                            CustomerNumber = targetChild.CustomerNumber,
                            Origin = (int)EducationInfoConst.Origin.CampaignEventTopPage,
                            ReturnCode = returnCode,
                            Item = item,
                            URL = contentUrl,
                            CallbackAction = async () => await openCampaign(item)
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
                // Recorded on every path that reaches the opener, whatever code it returned.
                await MeasureUtils.MeasureWebContentWithChild(articleEventName,
                    new MeasureContentModel()
                    {
                        ContentId = webViewRequest.ContentSerial,
                        ContentTitle = webViewRequest.ContentTitle,
                        ContentCategory = CategoryName,
                        ContentURL = webViewRequest.ContentUrl,
                        ContentTags = item.ApproachTagMeasurementList,
                    });
                // Scroll位置をFix/Keepする
                if (DeviceUtils.IsAndroid())
                {
                    // Set only on Android, and only after an entry was opened through the browser
                    // or web view path, not after dialogs or community routes.
                    IsIgnoreInitializeAsync = true;
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex);
            }
            finally
            {
                // Runs for every attempt that gets past the null check, including the early
                // returns for dialogs and community routes.
                appCacheService.IsDisplayMemberChildLoginFromDeeplink = false;
            }
        }

        /// <summary>
        /// キャンペーン・イベント表示処理
        /// </summary>
        private async Task<List<VirtualListCellData>> SetupCampaigns()
        {
            // Layout for n items: indices 0–1 and 2–3 become two-cell rows, each index from 4
            // onward becomes a one-cell row, and an empty cell closes the list. For 5 items this
            // gives pair(0,1) with top padding, pair(2,3), single(4), empty. For 3 items it gives
            // pair(0,1), pair(2,null), empty.
            List<VirtualListCellData> result = new();

            // A fetch made here goes into this local and is not written back to the field, so a
            // rebuild without a prior PreloadInfoEvent fetches again.
            List<ChildCampaignModel> responseData;
            if (this.responseData == null)
            {
                responseData = await GetCampaignInfo(this.PrefCode, this.Interests, this.Child);
            }
            else
            {
                responseData = this.responseData;
            }
            // Null or empty data yields a single title row showing TITLE_NO_ARTICLE, with no empty
            // cell.
            if (responseData == null || responseData.Count == 0)
            {
                return new(new VirtualListCellData[] {
                    new CampaignTitleCellData
                    {
                        Title = TITLE_NO_ARTICLE,
                    },
                });
            }
            var responder = this;
            for (int i = 0; i < responseData.Count; i++)
            {
                if (i == 0 || i == 2)
                {
                    // Sizes are recomputed for each pair row from the main page width. For
                    // example, a width of 390 gives a thumbnail width of floor(390 / 2.3) = 169
                    // and a height of floor(169 × 0.74) = 125.
                    int deviceWidth = (int) Math.Floor(Application.Current.MainPage.Width);
                    Thickness topPadding = new Thickness() {
                        Top = 0,
                        Left = 0,
                        Right = 0,
                        Bottom = 0,
                    };
                    if (i == 0) {
                        topPadding.Top = TOP_PADDING;
                    }
                    int thumbnailWidth = (int) Math.Floor(deviceWidth / TWO_CELL_WIDTH_RATIO);
                    int thumbnailHeight = (int) Math.Floor(thumbnailWidth * TWO_CELL_HEIGHT_RATIO);
                    CampaignTwoCellData twoCellData = new CampaignTwoCellData {
                        CellData1 = responseData[i],
                        CellData2 = responseData.Count > i + 1 ? responseData[i + 1]: null,
                        Responder = responder,
                        TopPadding = topPadding,
                        ThumbnailWidth = thumbnailWidth,
                        ThumbnailHeight = thumbnailHeight,
                    };
                    result.Add(twoCellData);
                }
                else
                {
                    // Indices 1 and 3 are skipped because they were already placed as the second
                    // slot of the preceding pair.
                    switch (i)
                    {
                        case 1:
                        case 3:
                            continue;
                        default:
                            CampaignOneCellData cellData = new CampaignOneCellData
                            {
                                CellData1 = responseData[i],
                                Responder = responder,
                            };
                            result.Add(cellData);
                            continue;
                    }
                }
            }
            // Added only when there is at least one item, after all item rows.
            CampaignEmptyCellData emptyCell = new CampaignEmptyCellData()
            {
            };
            result.Add(emptyCell);
            return result;
        }
        /// <summary>
        /// WebAPIからキャンペーンイベント情報を取得する
        /// </summary>
        /// <returns>キャンペーン・イベント一覧</returns>
        private async Task<List<ChildCampaignModel>> GetCampaignInfo(string prefCode, List<InterestTypeModel> interests, ChildKeyInfoModel child)
        {
            // The request carries only the one child passed in.
            List<ChildRequestModel> children = new List<ChildRequestModel> {
                new ChildRequestModel {
                    ChildSerial = child.ChildSerial,
                    SchoolYear = child.SchoolYear,
                    StyleCode = child.StyleCode,
                    FormerMemberFlag = child.FormerMemberFlag,
                }
            };

            // 本アプリで取得するコンテンツカテゴリは「キャンペーン」と「イベント」の2種類で固定だが、
            // 将来コンテンツカテゴリを追加することも想定して現状コード定数でカテゴリを指定する。
            string[] contentCategories = new string[]{ ContentCategoryCodeCampaign, ContentCategoryCodeEvent };

            CampaignEventRequestModel requestJsonModel = new CampaignEventRequestModel
            {
                PrefCode = prefCode,
                Interests = interests,
                Children = children,
                ContentCategoryList = contentCategories.Select(x =>
                {
                    return new ContentCategoryModel
                    {
                        ContentCategory = x,
                    };
                }).ToList(),
            };
            // The session is popped on both branches, but its Id is used only in the authenticated
            // call.
            SessionModel session = AuthService.PopSessionKey();

            var response = AppCacheService.IsNoAuth
                ? await campaignEventService.GetCampaignEventsNoAuthAsync(requestJsonModel)
                : await campaignEventService.GetCampaignEventsAsync(requestJsonModel, session.Id);
            // Only the first response element's campaigns are used. An empty response yields null,
            // which SetupCampaigns shows as the no-article title row.
            return response.FirstOrDefault()?.Campaigns;
        }
        /// <summary>
        /// Handles OpenCampaignEventDetailMessage: an empty id is ignored; otherwise the entry is
        /// fetched by serial and its first campaign is opened through openCampaign.
        /// </summary>
        private async Task OpenCampaignEventDetailAsync(string contentId)
        {
            if (String.IsNullOrEmpty(contentId))
            {
                return;
            }
            try
            {
                CampaignEventDetailRequestModel requestJsonModel = new CampaignEventDetailRequestModel
                {
                    ContentSerial = contentId,
                };
                var response = AppCacheService.IsNoAuth
                    ? await campaignEventService.GetCampaignEventNoAuthAsync(requestJsonModel)
                    : await campaignEventService.GetCampaignEventAsync(requestJsonModel, Session?.Id);
                ChildCampaignModel item = response.FirstOrDefault().Campaigns.FirstOrDefault();
                await openCampaign(item);
            }
            catch (Exception ex)
            {
                // Errors here are only recorded to the crash reporting service resolved from
                // DependencyService and are not shown to the user; if no service resolves,
                // recording is skipped.
                ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }
    }
}
