/*
 * Drives the community bulletin-board tab of the home info area: it fetches a question list, turns
 * it into virtual-list cells and handles taps on questions, tags and buttons. Data either arrives
 * early through PreloadInfoEvent, which caches the response, or is fetched on demand in
 * GetCommunityList. InitializeAsync then builds one cell per question plus a trailing button cell
 * and an empty cell, or a lone button cell when there are no questions. A single error cell
 * replaces the list on failure. Once items exist, further InitializeAsync calls reuse them until
 * RefreshViewModel marks the list for refresh and drops the cached response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models.Community;
using ParentsApp.Models.Family;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Community;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Email;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using Reactive.Bindings;

namespace ParentsApp.ViewModels.Home.InfoArea
{
    public class InfoAreaCommunityViewModel : BaseInfoAreaViewModel
    {
        private ICommunityService communityService;

        private HomeViewModelHelper helper;
        /// <summary>
        /// A response cached by PreloadInfoEvent. A null value means "fetch when building".
        /// RefreshViewModel clears it.
        /// </summary>
        private CommunityListResponseDataModel responseData;

        public Reactive.Bindings.AsyncReactiveCommand OpenCommunityTOPCommand { get; } = new Reactive.Bindings.AsyncReactiveCommand();
        public Reactive.Bindings.AsyncReactiveCommand ReloadCommand { get; } = new Reactive.Bindings.AsyncReactiveCommand();
        public Reactive.Bindings.AsyncReactiveCommand<string> OpenCommunitySearchResultCommand { get; } = new Reactive.Bindings.AsyncReactiveCommand<String>();
        public Action action;

        private readonly string communityEventName = "event_bbs_list_detail";
        /// <summary>
        /// A shared empty list passed as KeywordList and PreList, so requests carry no keyword or
        /// prefix filter.
        /// </summary>
        private List<string> nullList = new List<string>();

        public InfoAreaCommunityViewModel(IAppCacheService appCacheService,
                                          ISettingsService settingsService,
                                          ICommunityService communityService)
            : base(appCacheService, settingsService)
        {
            this.communityService = communityService;
            CategoryName = "掲示板";
            ListName = "CommunityList";
            helper = new HomeViewModelHelper();


            // Each tap handler is guarded by IsBusy, so taps are ignored until SetIsBusyToFalse
            // clears it 200 ms after the action finishes.
            OpenItemCommand.Subscribe(async (item) =>
            {
                if (this.IsBusy == false)
                {
                    this.IsBusy = true;
                    // Cleared before navigating to the question.
                    AppCacheService.IsFinishedMemberLogin = false;
                    var model = item as CommunityInfoModel;
                    await this.openCommunityInfo(model);
                    await this.SetIsBusyToFalse();
                }
            });

            //掲示板TOPへ遷移するためのボタン
            OpenCommunityTOPCommand.Subscribe(async () =>
            {
                if (this.IsBusy == false)
                {
                    this.IsBusy = true;
                    await this.OpenCommunityTOP();
                    await this.SetIsBusyToFalse();
                }
            });

            //掲示板の再読み込み用ボタンのサブスク
            ReloadCommand.Subscribe(async () =>
            {
                // Not guarded by IsBusy. It reruns InitializeAsync, which reuses existing items
                // unless a refresh was requested or the current list is the error cell.
                await InitializeAsync(null);
                await Task.Delay(200);
            });

            //掲示板(タグ)のサブスク
            OpenCommunitySearchResultCommand.Subscribe(async (tag) =>
            {
                if (this.IsBusy == false)
                {
                    this.IsBusy = true;
                    await this.OpenCommunitySearchResultAsync(tag);
                    await this.SetIsBusyToFalse();
                }
            });
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // When the list currently shows the error cell, the adapter is dropped so that the
                // rebuilt items replace it.
                if (this.Items != null && this.Items.Count != 0 && Items[0] is CommunityErrorCellData)
                {
                    this.Adapter = null;
                }
                this.IsBusy = true;
                RefreshListView();
                // 最初は一番上からスクロールしているように見せる
                InitScrollPos();
                // The loading indicator is shown only when no preloaded response is waiting to be
                // used.
                this.IsVisibleIndicator = (this.responseData == null);
                await base.InitializeAsync(navigationData);

                // Returns early when items are already loaded. The finally block still clears
                // IsBusy and the indicator.
                if (isSettedCommunityInfo())
                {
                    return;
                }

                loadingInfo.Initialize();

                var items = await SetupCommunityInfo();

                SetItemsForAdapter(items, null);

                this.IsListRefreshRequired = false;

                // 最初からスクロールしてる表示を行うと次の動作が不具合が発生するためそのためのフラグ
                loadingInfo.IsJustGotInfo = true;
                // Not awaited, so IsJustGotInfo stays true for about 500 ms after the items are
                // set, and then resets on a pool thread.
                Task.Run(async () => {
                    await Task.Delay(500);
                    loadingInfo.IsJustGotInfo = false;
                });
            }
            catch (Exception e)
            {
                // Items情報がまだない場合
                if (this.Items == null)
                {
                    // On the first load there is nothing to keep, so the error cell is shown and
                    // the exception goes to HandleException. When items already exist, they are
                    // also replaced by the error cell, but HandleException is not called.
                    var items = CreateErrorCollection();
                    SetItemsForAdapter(items, null);
                    await this.HandleException(e);
                    return;
                }

                // Items情報がある場合もエラー表示に切り替える
                else
                {
                    var items = CreateErrorCollection();
                    SetItemsForAdapter(items, null);
                }
            }
            finally
            {
                IsBusy = false;
                IsVisibleIndicator = false;
            }
        }

        public override void RefreshViewModel()
        {
            // Together these make isSettedCommunityInfo return false and force a fresh request on
            // the next load.
            IsListRefreshRequired = true;
            responseData = null;
        }

        /// <summary>
        /// Fetches the first page ahead of time so InitializeAsync can build from it. It does
        /// nothing if items already exist or a response is already cached.
        /// </summary>
        public override async Task PreloadInfoEvent()
        {
            if (isSettedCommunityInfo())
            {
                return;
            }
            if (responseData == null)
            {
                loadingInfo.Initialize();
                var sessionKey = this.AuthService.PopSessionKey(true);

                // The value from GetChildData, which is the display child's SchoolYear, becomes
                // the only entry in the grade filter.
                var guradianId = await GetChildData();
                var gradeList = new List<string>() { guradianId };

                var requestData = new CommunityListRequestModel()
                {
                    KeywordList = nullList,
                    PreList = nullList,
                    GradeList = gradeList,
                    Sort = "1", // 更新順で取得する
                    Category = "00", // 全て取得する
                    ScrollCount = "0", // 初めて20件取得するため "0"に固定
                };

                // The request sets Sort "1", Category "00" and ScrollCount "0", the same as
                // GetCommunityList, so a preloaded response matches what an on-demand fetch would
                // return.
                var response = await communityService.GetCommunityListNoAuthAsync(requestData);
                responseData = response.ResponseData;

            }
        }

        /// <summary>
        /// 掲示板情報遷移
        /// </summary>
        /// <param name="model">CommunityInfoModel</param>
        private async Task openCommunityInfo(CommunityInfoModel model)
        {
            // A question without an id is ignored, with no navigation and no measurement.
            if (string.IsNullOrEmpty(model.QuestionId))
            {
                return;
            }

            try
            {
                // 遷移
                await this.NavigationService.NavigateToCommunity(CommunityPageEnum.QuestionDetail, "other", model.QuestionId, false, false);

                var url = CommunityUtil.GetCommunityUrl(CommunityPageEnum.QuestionDetail, model.QuestionId, false);

                // Signed-in users are measured with their session id. In the no-auth branch an
                // empty string is passed instead, along with one extra null argument.
                if (!this.AppCacheService.IsNoAuth)
                {
                    MeasureUtils.SendEventFromCommunityTab(
                        communityEventName,
                        model.QuestionText,
                        model.QuestionId,
                        model.QuestionDate,
                        model.ProfileName,
                        model.AccountCtg,
                        model.QuestionCtg,
                        model.Label,
                        url,
                        model.GuardianSeqNo.ToString(),
                        this.Session.Id,
                        false
                        );
                }
                else {
                    MeasureUtils.SendEventFromCommunityTab(
                        communityEventName,
                        model.QuestionText,
                        model.QuestionId,
                        model.QuestionDate,
                        model.ProfileName,
                        model.AccountCtg,
                        model.QuestionCtg,
                        model.Label,
                        url,
                        model.GuardianSeqNo.ToString(),
                        String.Empty,
                        false,
                        null
                        );

                }
            }
            catch (Exception e)
            {
                // Failures in navigation, URL building or measuring are recorded to Crashlytics
                // and not rethrown, so the tap handler still clears IsBusy.
                var crashlytics = DependencyService.Get<ICrashlyticsService>();
                crashlytics?.RecordException(e);
            }
        }

        /// <summary>
        /// コンテンツの作成
        /// </summary>
        /// <returns>コンテンツのリスト</returns>
        private async Task<List<VirtualListCellData>> SetupCommunityInfo()
        {
            var list = new List<VirtualListCellData>();
            var communityList = await this.GetCommunityList();
            // 画像ロードと同じ判定のデータを格納
            this.loadingInfo.DataCount = communityList.Count;
            if (communityList.Count == 0)
            {
                // With no questions, only the button cell is shown, with no trailing empty cell.
                return CreateNoArticleCollection();
            }

            // An empty array, so this adds nothing before the question cells.
            BaseCommunityCellData[] baseCells = { };
            list.AddRange(baseCells);

            for (int i = 0; i < communityList.Count; i++)
            {
                var cells = CreateCells(i, communityList[i]);
                // Adapterに表示するコレクションに追加していく
                list.AddRange(cells);
            }
            // For example, 3 questions produce 3 question cells followed by this button cell and
            // the empty cell, for 5 cells in total.
            var buttonCell = new CommunityButtonCellData
            {
                Responder = this
            };
            list.Add(buttonCell);

            var emptyCell = new CommunityEmptyCellData();
            list.Add(emptyCell);

            return list;
        }

        /// <summary>
        /// コミュニティセル作成
        /// </summary>
        /// <param name="index">取得リストのINDEX</param>
        /// <param name="model">CommunityInfoModel</param>
        /// <returns>Virtualセル</returns>
        private BaseCommunityCellData[] CreateCells(int index, CommunityInfoModel model)
        {
            // Every display value is derived from the model through CommunityUtil and
            // HomeViewModelHelper, so each question yields exactly one cell.
            string contentCategory = CommunityUtil.ConvertContentCategory(model.QuestionCtg);
            var questionLabel = helper.GetQuestionLabel(model.Label);
            var isVisibleFirstQuestion = helper.IsVisibleFirstQuestion(model.FirstQuestionDispFlag);
            var isVisibleQuestionLabel = helper.IsVisibleQuestionLabel(model.Label);
            var questionCategoryColor = helper.GetQuestionCategoryColor(model.QuestionCtg);
            var isVisibleHumanIcon = helper.IsVisibleHumanIcon(model.AccountCtg);
            var prefectureAndChildInfo = helper.GetPrefectureAndChildInfo(model.Pref, model.Grade, model.AccountCtg);
            var labelWidth = helper.GetLabelWidth(model.Label);
            // Each tag gets a leading '#', so "abc" is shown as "#abc".
            var tagList = model.TagList.Select(item => $"#{item}").ToList();
            // Replaces the ASCII bar with a full-width bar in the prefecture and child text.
            if (prefectureAndChildInfo.Contains("|"))
            {
                prefectureAndChildInfo = prefectureAndChildInfo.Replace("|", "｜");
            }

            var baseCell = new CommunityOneCellData
            {
                CellData1 = model,
                Responder = this,
                Category = contentCategory,
                Label = questionLabel,
                IsVisibleFirstQuestion = isVisibleFirstQuestion,
                IsVisibleQuestionLabel = isVisibleQuestionLabel,
                IsVisibleWaitingForQuestion = model.IsVisibleWaitingForQuestion,
                PrefectureAndChildInfo = prefectureAndChildInfo,
                IsFirstQuestion = index == 0,
                CategoryColor = questionCategoryColor,
                IsVisibleHumanIcon = isVisibleHumanIcon,
                LabelWidth = labelWidth,
                TagList = tagList
            };

            BaseCommunityCellData[] cells = { baseCell };
            return cells;
        }

        /// <summary>
        /// 掲示板取得
        /// </summary>
        /// <returns>掲示板情報リスト</returns>
        private async Task<IList<CommunityInfoModel>> GetCommunityList()
        {

            // A local variable that shadows the field. A response fetched here is not written
            // back, so only PreloadInfoEvent fills the cache.
            CommunityListResponseDataModel responseData;

            if (this.responseData != null)
            {
                responseData = this.responseData;
            }
            else {
                var gradeId = await GetChildData();
                var gradeList = new List<string> { gradeId };
                var requestData = new CommunityListRequestModel()
                {
                    KeywordList = nullList,
                    PreList = nullList,
                    GradeList = gradeList,
                    Sort = "1", // 更新順で取得する
                    Category = "00", // 全て取得する
                    ScrollCount = "0", // 初めて20件取得するため "0"に固定
                };

                // データ取得
                var response = await communityService.GetCommunityListNoAuthAsync(requestData);
                responseData = response.ResponseData;
            }

            // Returns QuestionList from whichever response was used, and SetupCommunityInfo reads
            // its Count immediately.
            return responseData.QuestionList;
        }

        /// <summary>
        /// 掲示板記事がない時生成
        /// </summary>
        /// <returns>コンテンツのリスト</returns>
        private List<VirtualListCellData> CreateNoArticleCollection()
        {
            var list = new List<VirtualListCellData>();
            var buttonCell = new CommunityButtonCellData
            {
                Responder = this
            };
            list.Add(buttonCell);

            return list;
        }

        /// <summary>
        /// エラー時生成
        /// </summary>
        /// <returns>コンテンツのリスト</returns>
        private List<VirtualListCellData> CreateErrorCollection()
        {
            // A single error cell, with this view model as the responder.
            var list = new List<VirtualListCellData>();
            var errorCell = new CommunityErrorCellData
            {
                Responder = this
            };
            list.Add(errorCell);

            return list;
        }

        /// <summary>
        /// 掲示板,タグ検索後に結果生成画面に遷移
        /// </summary>
        /// <param name="tag">string</param>
        private async Task OpenCommunitySearchResultAsync(string tag)
        {
            try
            {
                // The tag is URL-encoded only for the keyword navigation data. Measurement and
                // search history receive the raw tag.
                var url = WebUtility.UrlEncode(tag);
                var navigationData = new Dictionary<string, string>
                {
                    { "keyword" , url}
                };

                await this.NavigationService.NavigateToCommunity(CommunityPageEnum.Result, "other", null, false, false, false, navigationData, appCacheService.IsNoAuth);
                await MeasureUtils.SendEventTappedHashTag("event_bbs_list_keyword_tag", tag);
                CommunityUtil.AddSearchHistoriesKeyword(tag);
            }
            catch (Exception e)
            {
                // Errors from navigation, measuring or saving the history all go to
                // HandleException, and the calling tap handler then clears IsBusy as usual.
                await this.HandleException(e);
            }
        }

        /// <summary>
        /// ボタンの動作終了
        /// </summary>
        private async Task SetIsBusyToFalse()
        {
            // The 200 ms delay keeps the view busy briefly after an action, so rapid repeated taps
            // are ignored.
            await Task.Delay(200);
            this.IsBusy = false;
        }

        /// <summary>
        /// 一番上ボタンで遷移(掲示板)
        /// </summary>
        public async Task OpenCommunityTOP()
        {
            await this.NavigationService.NavigateToCommunity(CommunityPageEnum.Top, "other", null, false, false);
        }

        /// <summary>
        /// 選択された対象者から推奨されるパラメータを取得
        /// </summary>
        /// <returns>学年</returns>
        public async Task<string> GetChildData()
        {
            
            // ログインしていない場合
            if(this.AppCacheService.IsNoAuth)
            {
                var children = AccountUtil.GetNoAuthChildren();
                var currentChildIndex = this.SettingsService.DisplayChildren;
                if (currentChildIndex >= children.Count)
                {
                    currentChildIndex = children.Count - 1;
                }
                    var displayChild = children[currentChildIndex];
                    return displayChild.SchoolYear;
            }
            else
            {
                var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                var familyInfo = await familyKeyService.PopFamilyKeyInfoAsync();
                var children = familyInfo.Children;
                var currentChildIndex = this.SettingsService.DisplayChildren;
                if (currentChildIndex >= children.Count)
                {
                    currentChildIndex = children.Count - 1;
                }
                var displayChild = children[currentChildIndex];
                return displayChild.SchoolYear;
            }

        }

        /// <summary>
        /// 情報を取得済みかどうか判定
        /// </summary>
        /// <returns>取得済みならTrue</returns>
        public bool isSettedCommunityInfo()
        {
            // True only when no refresh is pending and at least one item is loaded. An error or
            // button-only list also counts as loaded.
            if (IsListRefreshRequired == false && Items != null && Items.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
