/*
 * Builds the article card list for one education-info category on the home info area, and opens a
 * tapped article. The first page of articles is cached in responseData by PreloadInfoEvent or
 * fetched by GetEducationList. SetupItems turns the articles into pick-up cells, and
 * InitializeAsync hands them to the adapter. A tap flows through OpenItemCommand into openItem,
 * which may redirect, ask for confirmation or a password, opens the article and records
 * measurements. Favourite changes are broadcast over WeakReferenceMessenger and received here too,
 * keeping cache and cells in step. RefreshViewModel clears the cache and flags a rebuild for the
 * next InitializeAsync.
 */
using CommunityToolkit.Mvvm.Messaging;
using Mopups.Interfaces;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models;
using ParentsApp.Models.Education;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Password;
using ParentsApp.Services;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.ViewModels.Home.InfoArea
{
    /// <summary>
    /// しんけんゼミのViewModel
    /// </summary>
    public class InfoAreaZalritozemiViewModel:BaseInfoAreaViewModel
    {

        /// <summary>
        /// Passed to BaseInfoAreaEducationViewModel.GetEducationInfo by both PreloadInfoEvent and
        /// GetEducationList.
        /// </summary>
        private IEducationService educationService;
        /// <summary>
        /// 記事初回読込件数
        /// </summary>
        private const int zalritozemiFirstFetchCount = 100;

        /// <summary>
        /// Cached first page. PreloadInfoEvent fills it and RefreshViewModel sets it back to null.
        /// GetEducationList reuses it while loadingInfo.ScrollCount is 0, and the favourite handler
        /// updates its entries in place. While it is null, InitializeAsync shows the loading
        /// indicator.
        /// </summary>
        private EducationInfoResponseDataModel responseData;
        /// <summary>
        /// おすすめタブの上余白
        /// </summary>
        private static readonly int TOP_PADDING = 20;
        /// <summary>
        /// 下カードのサイズ幅比（サイズはインフォ上：インフォ下）
        /// </summary>
        private static readonly double TWO_CELL_WIDTH_RATIO = 2.3;
        /// <summary>
        /// 下カードのサイズ高さ比（サイズは画像：テキスト表示エリア）
        /// </summary>
        private static readonly double TWO_CELL_HEIGHT_RATIO = 0.74;
        /// <summary>
        /// Measurement event sent with the extended content URL when the opener returns "1" or "2".
        /// </summary>
        private static readonly string WEBVIEW_EVENT_NAME = "webview_8.1.0";
        /// <summary>
        /// Measurement event for each handled article. It is skipped only by the early returns or
        /// an exception.
        /// </summary>
        private readonly string articleEventName = "event_home_info_detail";
        /// <summary>
        /// 進研ゼミの情報取得
        /// </summary>
        /// <param name="appCacheService">キャッシュサービス</param>
        /// <param name="settingsService">設定情報サービス</param>
        /// <param name="educationService">教育情報サービス</param>
        public InfoAreaZalritozemiViewModel(IAppCacheService appCacheService, ISettingsService settingsService, IEducationService educationService) :base(appCacheService, settingsService)
        {
            this.educationService = educationService;
            CategoryName = "進研ゼミ";
            ListName = "ZalritozemiList";

            //iOSとAndroidの場合はビューの幅を調整
            if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid())
            {
                // The width is the display width in device-independent units times the inherited
                // WIDTH_RATE_OVERRIDED. For example, 1170 pixels at density 3 gives 390 before
                // scaling. Other platforms keep the inherited WidthRequest.
                var displayInfo = Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo;
                var density = displayInfo.Density;        // 解像度（density independent）を取得する
                var displayWidth = displayInfo.Width / density;  //ディスプレイ幅を取得する。
                WidthRequest = displayWidth * WIDTH_RATE_OVERRIDED;
            }

            // Each tap first clears IsFinishedMemberLogin, so the member check in openItem applies
            // again. An item that is not an EducationInfoModel becomes null, and openItem returns
            // at once.
            this.OpenItemCommand.Subscribe(async (item) =>
            {
                this.AppCacheService.IsFinishedMemberLogin = false;
                await this.openItem(item as EducationInfoModel);
                await Task.Delay(200);
            });
            //お気に入り状態の変更を監視
            if (!WeakReferenceMessenger.Default.IsRegistered<UpdateContentFavoriteStateMessage>(this))
            {
                // WeakReferenceMessenger throws when a recipient registers twice for one message
                // type, hence the IsRegistered guard. This handler also receives the messages that
                // openItem's FavoriteChangeAction sends, so a favourite toggled in the web view is
                // applied to both the cache and the visible cells.
                WeakReferenceMessenger.Default.Register<UpdateContentFavoriteStateMessage>(this, async (r, m) =>
                {
                    try
                    {
                        if (responseData?.Educations is not null)
                        {
                            // Every cached article with the matching serial is updated, so cells
                            // rebuilt from responseData keep the new state.
                            foreach (var data in responseData.Educations.Where(x => x.ContentSerial == m.Value.ContentId))
                            {
                                data.IsFavorite = m.Value.IsMyfavorite;
                            }
                        }

                        if (Items is not null)
                        {
                            // Only one-card and two-card cells hold articles; title and empty
                            // cells are passed over. A pair started by the last article has a null
                            // second slot, hence the null-conditional check.
                            foreach (var item in Items)
                            {
                                if (item is PickUpOneCellData oneItem)
                                {
                                    if (oneItem.CellData1.ContentSerial == m.Value.ContentId)
                                    {
                                        oneItem.CellData1.IsFavorite = m.Value.IsMyfavorite;
                                    }
                                }
                                else if (item is PickUpTwoCellData twoItem)
                                {
                                    if (twoItem.CellData1.ContentSerial == m.Value.ContentId)
                                    {
                                        twoItem.CellData1.IsFavorite = m.Value.IsMyfavorite;
                                    }
                                    else if (twoItem.CellData2?.ContentSerial == m.Value.ContentId)
                                    {
                                        twoItem.CellData2.IsFavorite = m.Value.IsMyfavorite;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        await this.HandleException(ex, isAlertDisplayed: true);
                    }
                });
            }
        }

        /// <summary>
        /// The list is rebuilt only when it is empty or IsListRefreshRequired is set. Otherwise the
        /// method returns after base initialisation, and the finally block still clears IsBusy and
        /// the indicator. The refresh flag is cleared only after the cells are set, so it stays set
        /// if loading throws.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                this.IsBusy = true;

                this.RefreshListView();

                this.InitScrollPos();

                // With a cached first page, GetEducationList can skip the fetch, so no indicator
                // is needed.
                this.IsVisibleIndicator = this.responseData == null;

                await base.InitializeAsync(navigationData);
                if (!this.IsListRefreshRequired && this.Items != null && this.Items.Count > 0)
                {
                    return;
                }
                // loadingInfo is reset before SetupItems. SetupItems reads its ScrollCount to
                // choose between cache and fetch, then writes DataCount and IsAllReturnRecord.
                this.loadingInfo.Initialize();

                var listItems = await this.SetupItems();
                this.SetItemsForAdapter(listItems);
                this.IsListRefreshRequired = false;
            }
            catch (Exception exception)
            {
                await this.HandleException(exception, isAlertDisplayed: true);
            }
            finally
            {
                this.IsBusy = false;
                this.IsVisibleIndicator = false;
            }
        }

        /// <summary>
        /// ビューモデル更新
        /// </summary>
        public override void RefreshViewModel()
        {
            //リスト更新
            this.IsListRefreshRequired = true;
            //取得したおすすめの教育情報をクリアする
            this.responseData = null;
        }
        /// <summary>
        /// インフォタブアプリ読込情報送信
        /// </summary>
        /// <returns></returns>
        public override async Task PreloadInfoEvent()
        {

            // Nothing is fetched once the list has cells or a response is cached. The session
            // comes from AuthService.PopSessionKey(true), while GetEducationList passes the
            // inherited Session.
            if (this.Items != null && this.Items.Count > 0)
            {
                return;
            }
            if (this.responseData == null)
            {
                this.loadingInfo.Initialize();
                var session = this.AuthService.PopSessionKey(true);
                this.responseData = await BaseInfoAreaEducationViewModel.GetEducationInfo(
                    this.appCacheService, 
                    this.educationService, 
                    "09", zalritozemiFirstFetchCount, PrefCode, Child, this.loadingInfo.ScrollCount, session);
            }

        }

        /// <summary>
        /// 選択した進研ゼミ一覧の実行
        /// </summary>
        /// <param name="model">進研ゼミデータモデル</param>
        /// <returns></returns>
        private async Task openItem(EducationInfoModel model)
        {
            if (model == null)
            {
                return;
            }
            try
            {
                // ParentSerial and transit=app are added as query parameters. The extended URL
                // drives navigation and the web view, while the measurement below reports the
                // model's bare ContentUrl.
                var contentUrl = UriHelper.CombineQuery(model.ContentUrl, $"s_app_id={ParentSerial}&transit=app");
                
                // コミュニティページへの遷移用URLの場合、コミュニティ一覧画面へ遷移して記事の表示は行わない。
                if (!await this.NavigationService.NavigateToCommunityIfNeeded(contentUrl, "home", false, true))
                {
                    //会員結集必要情報
                    if(model.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !this.AppCacheService.IsFinishedMemberLogin)
                    {
                        // The retry action re-enters openItem with the same model. On re-entry the
                        // member check is passed over only if IsFinishedMemberLogin has become
                        // true.
                        Action action = async() => await this.openItem(model);
                        // Without authentication, only the account-and-member confirmation is
                        // shown; the article is neither opened nor measured in this call.
                        if (this.AppCacheService.IsNoAuth)
                        {
                            await CommonUtil.PickupConfirmAccountAndMemberAsync(model, action, CategoryName);
                            return;
                        }
                        // The displayed child is picked by settingsService.DisplayChildren. Any
                        // registration status other than "3" shows the member confirmation and
                        // returns early.
                        var response = await ViewModelLocator.Resolve<IFamilyKeyService>().PopFamilyKeyInfoAsync();
                        if(response.Children[this.settingsService.DisplayChildren].RegistrationStatus != 3.ToString())
                        {
                            await CommonUtil.PickupConfirmMemberAsync(model, action, CategoryName);
                            return;
                        }
                    }
                        
                    // Both branches build the same request and favourite callback. The comment
                    // branch adds a CommentRequestModel that opens the comment section sorted by
                    // like count, and calls the comment-capable opener.
                    string result;
                    if (CommentUtil.IsCommentDisplay(model.IsCommentDisplay))
                    {
                        var requestModel = new WebViewRequestModel()
                        {
                            ContentUrl = contentUrl,
                            ContentSerial = model.ContentSerial,
                            ContentTitle = model.Title,
                            EducationInfoContentSerial = model.ContentSerial,
                            UseArticleFavorite = !string.IsNullOrEmpty(model.ContentSerial),
                            IsFavoriteArticle = model.IsFavorite,
                            FavoriteChangeAction = isFavorite =>
                            {
                                model.IsFavorite = isFavorite;
                                //他画面への反映
                                var message = new UpdateContentFavoriteStateMessage((model.ContentSerial, isFavorite));
                                WeakReferenceMessenger.Default.Send(message);
                            },
                            CommentRequestModel = new CommentWebViewRequestModel()
                            {
                                DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                                SortStatus = CommentSortStatusEnum.LikeCount,
                            },
                        };
                        result = await this.AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                            requestModel, 
                            this.Child.CustomerNumber,
                            this.Child.RegistrationStatus,
                            this.NavigationService,
                            false);
                    }
                    else
                    {
                        var requestModel = new WebViewRequestModel()
                        {
                            ContentUrl = contentUrl,
                            ContentSerial = model.ContentSerial,
                            ContentTitle = model.Title,
                            EducationInfoContentSerial = model.ContentSerial,
                            UseArticleFavorite = !string.IsNullOrEmpty(model.ContentSerial),
                            IsFavoriteArticle = model.IsFavorite,
                            FavoriteChangeAction = isFavorite =>
                            {
                                model.IsFavorite = isFavorite;
                                //他画面への反映
                                var message = new UpdateContentFavoriteStateMessage((model.ContentSerial, isFavorite));
                                WeakReferenceMessenger.Default.Send(message);
                            }
                        };
                        result = await this.AppEssentialService.OpenBrowserOrWebViewAsync(
                            requestModel, 
                            this.Child.CustomerNumber,
                            this.Child.RegistrationStatus,
                            this.NavigationService,
                            false);
                    }
                    // The password modal's callback repeats openItem with the same model. Codes
                    // "1" and "2" record the web view event, and any other code does nothing more.
                    switch (result)
                    {
                        case "3":   // パスワード必要
                        case "6":   // パスワード必要（ポップアップ認証）
                            await ModalService.ShowPasswordModal(new PasswordPopupRequestModel
                            {
                                CustomerNumber = this.Child.CustomerNumber,
                                Origin = (int)PasswordRequestOriginEnum.Education,
                                ReturnCode = result,
                                Item = model,
                                URL = contentUrl,
                                CallbackAction = async () => await this.openItem(model)
                            });
                            break;
                        case "1":
                        case "2":
                            await contentUrl.MeasureEvent(WEBVIEW_EVENT_NAME);
                            break;
                        default:
                            break;
                    }
                }
                
                // This runs after community navigation and after every result code, including the
                // password prompt, so a retry through the callback records it again.
                await this.articleEventName.MeasureWebContentWithChild(new MeasureContentModel
                {
                    ContentId = model.ContentSerial,
                    ContentTitle = model.Title,
                    ContentCategory = this.CategoryName,
                    ContentURL = model.ContentUrl,
                    ContentTags = model.ApproachTagMeasurementList
                });
                // Only Android sets the inherited IsIgnoreInitializeAsync flag here; this class
                // never reads it.
                if (DeviceUtils.IsAndroid())
                {
                    this.IsIgnoreInitializeAsync = true;
                }
            }
            catch (Exception exception)
            {
                await this.HandleException(exception, isAlertDisplayed: true);
            }
        }
        /// <summary>
        /// 進研ゼミの一覧項目のセットアップ
        /// </summary>
        /// <returns></returns>
        private async Task<List<VirtualListCellData>> SetupItems()
        {
            var items = new List<VirtualListCellData>();

            //進研ゼミ一覧の情報を取得
            var educationList = await GetEducationList();
            // DataCount counts articles, not cells: 5 articles give 5, but only 4 cells.
            loadingInfo.DataCount = educationList.Count;
            if (educationList.Count == 0)
            {
                // An empty list yields only the no-article title cell, without the trailing empty
                // cell.
                return CreateNoArticleCollection();
            }
            //インデックスによるカード分岐判定
            for (int i = 0; i < educationList.Count; i++)
            {
                // Indexes 0 and 2 each start a two-card row that also takes the next article, so 1
                // and 3 are skipped. Every later index gets a full-width card. For example, 5
                // articles give Two(0,1), Two(2,3), One(4) and the empty cell, while 3 articles
                // give Two(0,1), Two(2,null) and the empty cell.
                switch (i)
                {
                    case 1:
                    case 3:
                        continue;
                }
                // The next article is passed only when it exists.
                var cells = this.CreateCells(i, educationList[i], educationList.Count > (i + 1) ? educationList[i + 1] : null);
                //カードセル情報リストに追加する
                items.AddRange(cells);
            }

            var data = new PickUpEmptyCellData();
            items.Add(data);
            return items;
        }

        /// <summary>
        /// 進研ゼミ一覧の各インデックス位置に表示するセルモデルデータを返す
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="cell1">現在の進研ゼミ一覧のモデル</param>
        /// <param name="cell2">一つ先の進研ゼミ一覧のモデル</param>
        /// <returns>進研ゼミ一覧</returns>
        private BasePickUpCellData[] CreateCells(int index, EducationInfoModel cell1, EducationInfoModel cell2)
        {
            //インデックス別の分岐判定
            if (index == 0 || index == 2)
            {   
                //インデックスが0以上は下線の表示を行わない
                bool isShowUnderline = index == 0;
                // Sizes come from the main page width, rounded down, not from WidthRequest. For a
                // 390-wide page, 390 / 2.3 = 169.56 gives a width of 169, and 169 × 0.74 = 125.06
                // gives a height of 125.
                var views = (int)Math.Floor(Microsoft.Maui.Controls.Application.Current.MainPage.Width);

                // Only the first pair gets the top margin of 20; the pair at index 2 keeps zero
                // padding.
                var topPadding = new Microsoft.Maui.Thickness(0, 0, 0, 0);
                if (index == 0)
                {
                    //おすすめタブ表示の場合は指定サイズの上余白を設定する
                    topPadding.Top = TOP_PADDING;
                }

                //カードの横表示数の比によってサイズ計算
                var thumbnailWidth = (int)Math.Floor(views / TWO_CELL_WIDTH_RATIO);  // 横→2列で2.3カード分表示（2.3カードはサイズエリアとして見た場合下サイズが枠線描画サイズの影響で大きめに表示するための補正）
                var thumbnailHeight = (int)Math.Floor(thumbnailWidth * TWO_CELL_HEIGHT_RATIO); // 縦→2列でthumbnailHeight*0.74 進研ゼミ画像/新着情報表示エリアサイズの比率

                return new PickUpTwoCellData[] {
                    new PickUpTwoCellData()
                    {
                        CellData1 = cell1,
                        CellData2 = cell2,
                        Responder = this,
                        TopPadding = topPadding,
                        IsShowUnderline = isShowUnderline,
                        ThumbnailWidth = thumbnailWidth,
                        ThumbnailHeight = thumbnailHeight
                    }
                };
            }
            else if (index == 1 || index == 3)
            {
                return new BasePickUpCellData[] { };
            }

            //フル横カード表示
            return new PickUpOneCellData[] {
                new PickUpOneCellData() {
                    CellData1 = cell1,
                    Responder = this,
                    IsShowUnderline = true,
                },
            };
        }
        /// <summary>
        /// 進研ゼミ一覧の情報を取得する
        /// </summary>
        /// <returns>進研ゼミ一覧データ</returns>
        private async Task<IList<EducationInfoModel>> GetEducationList()
        {
            EducationInfoResponseDataModel responseData;
            // The cache stands in only for the first page. Other pages are fetched with the
            // inherited Session and stay in this local variable, which shadows the field, so they
            // are never cached.
            if(loadingInfo.ScrollCount == 0 && this.responseData != null)
            {
                responseData = this.responseData;
            }
            else
            {
                responseData = 
                    await BaseInfoAreaEducationViewModel.GetEducationInfo(
                        this.appCacheService, 
                        this.educationService, 
                        "09", zalritozemiFirstFetchCount, PrefCode, Child, this.loadingInfo.ScrollCount, this.Session);
            }
            // True only when the flag equals Const.RETURNED_ALL_RECORDS.
            this.loadingInfo.IsAllReturnRecord = responseData.AllRecordReturnFlag == Const.RETURNED_ALL_RECORDS;

            return responseData.Educations;
        }

        /// <summary>
        /// 記事がない場合のコレクションを作成
        /// </summary>
        /// <returns></returns>
        private List<VirtualListCellData> CreateNoArticleCollection()
        {
            // The lone title cell uses this view model as Responder, like the article cells.
            var list = new List<VirtualListCellData>();
            var data = new PickUpTitleCellData()
            {
                Title = BaseInfoAreaViewModel.TITLE_NO_ARTICLE,
                Responder = this,
            };
            list.Add(data);
            return list;
        }
    }
}
