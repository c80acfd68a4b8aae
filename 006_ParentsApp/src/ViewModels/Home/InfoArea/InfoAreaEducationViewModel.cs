/*
 * Drives an education-article tab. It fetches pages of articles for the selected category, turns
 * them into virtual-list cell data, and appends further pages as the user scrolls. InitializeAsync
 * builds a new CategoryCollection and calls InitializeEducationInfos, which goes through
 * SetupEducations and GetEducationList. GetEducationList reuses the response stored by
 * PreloadInfoEvent only while ScrollCount is zero; otherwise it fetches. LoadNextInfoAsync calls
 * SetupNextEducationInfos near the end of the list, and category taps go through
 * CategoryCollection.SetSelection before the list is rebuilt. The loadingInfo paging fields and
 * responseData are shared by all of these paths, and favorite-state messages update both the
 * stored response and the shown cells.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Extensions;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models.Education;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Education;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ParentsApp.Models.Messenger;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Measure;
using ParentsApp.Common;

namespace ParentsApp.ViewModels.Home.InfoArea
{
    /// <summary>
    /// 教育情報タブViewModel
    /// </summary>
    public class InfoAreaEducationViewModel : BaseInfoAreaEducationViewModel
    {
        /// <summary>
        /// Set by PreloadInfoEvent and reset to null to force a fetch. Its presence also decides
        /// whether InitializeAsync shows the loading indicator, and favorite messages update it in
        /// place.
        /// </summary>
        private EducationInfoResponseDataModel responseData;
        /// <summary> カテゴリ一覧 </summary>
        private CategoryCollection categoryList;
        /// <summary>
        /// Used only when the category changes, and read with a null check, so a null helper just
        /// skips the scroll-to-top.
        /// </summary>
        private IHomeTabScrollHelper tabScrollHelper;
        /// <summary>
        /// Fetching stops once DataCount reaches this total. Because the check runs before a fetch,
        /// a load at 500 items with full pages of 20 ends at exactly 520.
        /// </summary>
        private const int maxEducationInfoCount = 520;
        /// <summary>
        /// Page size for the first request and for every later page.
        /// </summary>
        private const int educationInfoFirstFetchCount = 20;
        public CategoryCollection CategoryList
        {
            get { return categoryList; }
            set
            {
                categoryList = value;
                RaisePropertyChanged(() => this.CategoryList);
            }
        }

        /// <summary>
        /// The getter builds a new Command on each read. Its can-execute predicate returns false
        /// while IsTapped is true, which covers the whole awaited UpdateCategory call.
        /// </summary>
        public ICommand CategoryTapCommand
        {
            get
            {
                return new Command<CategorySelectData>
                (
                    async (category) =>
                    {
                        this.IsTapped = true;
                        await this.UpdateCategory(category);
                        ((Command)this.CategoryTapCommand).ChangeCanExecute();
                        this.IsTapped = false;
                    },
                    (category) => !this.IsTapped
                );
            }
        }

        /// <summary>
        /// 教育情報タブ切り替えの初期化
        /// </summary>
        /// <param name="tabScrollHelper"></param>
        public InfoAreaEducationViewModel(
            IAppCacheService appCacheService,
            ISettingsService settingsService, 
            IEducationService educationService,
            IHomeTabScrollHelper tabScrollHelper) :
            base(
                appCacheService,
                settingsService,
                educationService
            )
        {
            // CategoryName also becomes subCategoryName whenever the "all" category is active.
            this.CategoryName = "教育情報";
            this.ListName = "EducationList";
            this.tabScrollHelper = tabScrollHelper;

            // The check prevents a second registration for the same instance if the constructor
            // path runs again.
            if (!WeakReferenceMessenger.Default.IsRegistered<UpdateContentFavoriteStateMessage>(this))
            {
                WeakReferenceMessenger.Default.Register<UpdateContentFavoriteStateMessage>(this, OnUpdateContentFavoriteState);
            }
        }

        /// <summary>
        /// Initializeは毎回呼ばれるメソッド、moveToTabした時点で呼ばれうる
        /// </summary>
        /// <param name="navigationData"></param>
        /// <returns></returns>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                //見た目の状態を初期化
                this.IsBusy = true;
                // These resets run before the early-return check, so they happen on every call,
                // even when the existing items are reused.
                this.RefreshListView();
                this.InitScrollPos();

                // A stored preload lets the first page be built without a network call, so the
                // indicator is shown only when nothing is stored.
                this.IsVisibleIndicator = this.responseData == null;

                // 親クラスにて、InfoType, UpdateViewの設定
                await base.InitializeAsync(navigationData);

                // The list is kept only when it is not flagged for refresh and already has items.
                // The finally block still clears IsBusy on this return.
                if ((this.IsListRefreshRequired is false) &&
                    this.Items != null && this.Items.Count > 0)
                {
                    // 更新が不要な場合は中断
                    return;
                }

                // A flagged refresh must fetch again rather than reuse a preloaded response.
                if (this.IsListRefreshRequired is true)
                {
                    this.responseData = null;
                    this.IsVisibleIndicator = true;
                }

                // A new collection starts with "all" selected, so the first page is always
                // requested for category "00".
                this.CategoryList = new CategoryCollection();
                this.subCategoryName = this.CategoryName;

                await this.InitializeEducationInfos();
            }
            catch (Exception e)
            {
                // Exceptions are reported and swallowed here; the finally block still clears the
                // busy and indicator flags.
                await this.HandleException(e, true);
                return;
            }
            finally
            {
                this.IsBusy = false;
                this.IsVisibleIndicator = false;
            }
        }

        /// <summary>
        /// スクロールが下によって、次を読み込んだ時、発火される
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override async Task LoadNextInfoAsync(int index)
        {
            try
            {
                // IsJustGotInfo stays true for about 500 ms after each fetch, which ignores load
                // events fired while the list re-lays out. IsBusy blocks overlap with
                // initialisation or another page load.
                if (this.loadingInfo.IsJustGotInfo || this.IsBusy)
                {
                    return;
                }
                // The index is recorded even when no fetch follows, so reporting the same index
                // twice never triggers a second load.
                if (index == this.loadingInfo.PreIndex)
                {
                    return;
                }

                this.loadingInfo.PreIndex = index;

                // 偶数件ロードしたほうが、ひっそりしないので、ちょっと早めに
                // -2なら、21個目にたどり着くと発火する、あんまり大きくするとスクロールバーが先に行った時ロードが走ってしまうので、3までに、ちょっと変更
                if (index >= this.loadingInfo.DataCount - 3)
                {
                    // With 20 items loaded, index 17 or higher passes the threshold above. A fetch
                    // then happens only while fewer than 520 items are loaded and the server has
                    // not flagged that every record was returned.
                    if (this.loadingInfo.DataCount < maxEducationInfoCount &&
                    !loadingInfo.IsAllReturnRecord)
                    {
                        this.IsBusy = true;
                        this.IsVisibleIndicator = true;
                        HomeInfoAreaViewModel.IsLoadingNext = true;
                        // Incrementing before the fetch makes GetEducationList request the next
                        // position and bypass the stored first-page response, which it uses only
                        // at zero.
                        this.loadingInfo.ScrollCount++;
                        await this.SetupNextEducationInfos();
                        // Lets the view react after rows were appended; the delegate may be unset.
                        this.OnReloadData?.Invoke();
                        this.IsBusy = false;
                    }
                }

            }
            catch //ロードに失敗しても特にリトライなどはしないので、無視して良い念の為
            {
                // Load failures are ignored with no retry; IsBusy is reset so that later scrolling
                // can try again.
                this.IsBusy = false;
            }
            finally
            {
                this.IsVisibleIndicator = false;
                // The static IsLoadingNext flag is cleared about 500 ms later on an unawaited
                // background task, not when this method returns.
                _ = Task.Run(async () => { await Task.Delay(500); HomeInfoAreaViewModel.IsLoadingNext = false; });
            }
        }

        /// <summary>
        /// タブの文字を押した時に、データだけロードしておく処理。スクロールは動かさない
        /// </summary>
        /// <returns></returns>
        public override async Task PreloadInfoEvent()
        {
            // Preloading does nothing once the list has items, and it fetches only when no
            // response is stored, so repeated tab presses do not refetch.
            if (this.Items != null && this.Items.Count > 0)
            {
                return;
            }

            if (this.responseData == null)
            {
                this.loadingInfo.Initialize();
                // The preload passes the popped session model, whereas later fetches in
                // GetEducationList pass this.Session.
                var sessionModel = this.AuthService.PopSessionKey(true);
                // CategoryList is null before the first InitializeAsync, so the request falls back
                // to the "all" category.
                var param = await BaseInfoAreaEducationViewModel.GetEducationInfo(
                    this.appCacheService,
                    this.educationService,
                    this.CategoryList?.Current?.No ?? CategoryCollection.CATEGORY_ALL,
                    educationInfoFirstFetchCount,
                    this.PrefCode,
                    this.Child,
                    this.loadingInfo.ScrollCount,
                    session: sessionModel
                );
                this.responseData = param;
            }
        }

        /// <summary>
        /// タブに対応する、リストに情報Cellを表示
        /// </summary>
        /// <returns></returns>
        private async Task InitializeEducationInfos()
        {
            // Paging state is reset before the first page is read, so ScrollCount, which decides
            // reuse of the stored response, starts fresh.
            this.loadingInfo.Initialize();

            List<VirtualListCellData> educationCellDatas = await this.SetupEducations();

            // The filter cell is handed to the adapter separately from the article cells, with
            // this view model as its Responder.
            InfoAreaEducationFilterCellData educationListFilterCellData = new()
            {
                Responder = this
            };

            this.SetItemsForAdapter(educationCellDatas, educationListFilterCellData);

            // Clearing the flag lets the next InitializeAsync take the early return and keep these
            // items.
            this.IsListRefreshRequired = false;

            // Blocks LoadNextInfoAsync for about 500 ms while the newly set list lays out.
            this.loadingInfo.IsJustGotInfo = true;
            _ = Task.Run(async () => { await Task.Delay(500); this.loadingInfo.IsJustGotInfo = false; });
        }

        /// <summary>
        /// 教育情報詳細を取得する
        /// </summary>
        /// <param name="contentId"></param>
        /// <returns></returns>
        private async Task<EducationInfoModel> GetEducationInfo(string contentId)
        {
            // An empty id returns null at once. Any failure is logged to Crashlytics and also
            // yields null, and no-auth mode calls the endpoint that takes no session id.
            if (string.IsNullOrEmpty(contentId))
            {
                return null;
            }

            try
            {
                var reqModel = new EducationInfoDetailRequestModel
                {
                    ContentSerial = contentId
                };

                if (this.AppCacheService.IsNoAuth)
                {
                    return await this.educationService.GetEducationInfoDetailNoAuthAsync(reqModel);
                }

                return await this.educationService.GetEducationInfoDetailAsync(reqModel, this.Session?.Id);
            }
            catch (Exception e)
            {
                // 教育情報の取得に失敗したときは、ログだけ残して処理は続ける
                DependencyService.Get<ICrashlyticsService>()?.RecordException(e, null);
                return null;
            }
        }

        private async Task<List<VirtualListCellData>> SetupEducations()
        {
            // With no articles, the list is a single title cell showing the no-article text.
            // Otherwise it is one cell per article plus a trailing empty cell, so 20 articles give
            // 21 cells while DataCount stays 20.
            List<VirtualListCellData> educationCellDatas = new();

            IList<EducationInfoModel> educationInfoModels = await this.GetEducationList();
            this.loadingInfo.DataCount = educationInfoModels.Count;

            // 取得できなかった場合は、「記事はありません」のみいれて終わる
            if (educationInfoModels.Count == 0)
            {
                // タイトルだけ表示して終了
                EducationTitleCellData titleData = new()
                {
                    Title = BaseInfoAreaViewModel.TITLE_NO_ARTICLE,
                    Responder = this
                };
                educationCellDatas.Add(titleData);
            }
            else
            {
                IEnumerable<EducationOneCellData> educations = educationInfoModels.Select(x =>
                    new EducationOneCellData { CellData1 = x, Responder = this });
                educationCellDatas.AddRange(educations);

                EducationEmptyCellData educationEmptyCellData = new();
                educationCellDatas.Add(educationEmptyCellData);
            }

            return educationCellDatas;
        }

        private async Task<IList<EducationInfoModel>> GetEducationList()
        {
            EducationInfoResponseDataModel resultRes;

            // Only the first page may come from the stored response. Later pages always fetch,
            // using ScrollCount as the position, and need CategoryList to exist, which
            // InitializeAsync ensures.
            if (this.loadingInfo.ScrollCount == 0 && this.responseData != null)
            {
                resultRes = this.responseData;
            }
            else
            {
                resultRes = await BaseInfoAreaEducationViewModel.GetEducationInfo(
                    this.appCacheService,
                    this.educationService,
                    CategoryList.Current.No,
                    educationInfoFirstFetchCount,
                    this.PrefCode,
                    this.Child,
                    this.loadingInfo.ScrollCount,
                    session: this.Session
                );
            }


            // Once the server flag equals RETURNED_ALL_RECORDS, LoadNextInfoAsync stops requesting
            // more pages.
            this.loadingInfo.IsAllReturnRecord = resultRes.AllRecordReturnFlag == Const.RETURNED_ALL_RECORDS;
            this.loadingInfo.IsJustGotInfo = true;
            _ = Task.Run(async () => { await Task.Delay(500); this.loadingInfo.IsJustGotInfo = false; });

            return resultRes.Educations;
        }

        private async Task SetupNextEducationInfos()
        {
            IList<EducationInfoModel> educationInfoModels = await this.GetEducationList();
            // An empty page leaves both the cells and DataCount unchanged.
            if (educationInfoModels.Count == 0)
            {
                return;
            }

            // The trailing empty cell is taken out and re-added after the new rows so it stays
            // last; without this it would end up between pages.
            VirtualListCellData educationEmptyCellData =
                this.Items.LastOrDefault(x => x.GetType() == typeof(EducationEmptyCellData));
            //追加したから、一回除外しないと空のCellが追加する繰り返し
            this.Items.Remove(educationEmptyCellData);
            IEnumerable<EducationOneCellData> educations = educationInfoModels.Select(x =>
                new EducationOneCellData { CellData1 = x, Responder = this });
            foreach (var education in educations.ToObservableCollection<BaseEducationCellData>())
            {
                this.Items.Add(education);
            }

            this.Items.Add(educationEmptyCellData);
            // DataCount grows by the page count, which moves the load threshold: going from 20 to
            // 40 items moves the next trigger to index 37.
            this.loadingInfo.DataCount += educationInfoModels.Count;
            this.loadingInfo.IsJustGotInfo = true;
            _ = Task.Run(async () => { await Task.Delay(500); this.loadingInfo.IsJustGotInfo = false; });
        }

        private async Task UpdateCategory(CategorySelectData data)
        {
            // SetSelection returns false for the already selected category, so re-tapping skips
            // the reload. The name update and measurement below still run.
            if (this.CategoryList.SetSelection(data))
            {
                try
                {
                    this.IsBusy = true;
                    this.IsVisibleIndicator = true;

                    // The stored response belongs to the previous category, so it is dropped to
                    // force a fetch for the new one.
                    this.responseData = null;
                    tabScrollHelper?.MoveTabToTop();

                    await this.InitializeEducationInfos();
                    this.IsBusy = false;
                }
                catch
                {
                    this.IsBusy = false;
                }
                finally
                {
                    this.IsVisibleIndicator = false;
                }
            }

            // subCategoryName shows the tab name for "all" and the category's own name otherwise.
            if (this.CategoryList.Current == this.CategoryList.AllItem)
            {
                this.subCategoryName = this.CategoryName;
            }
            else
            {
                this.subCategoryName = this.CategoryList.Current.Name;
            }
            // The measurement event is sent on every tap, including a re-tap of the selected
            // category.
            await MeasureUtils.MeasureInfoTapHomeFilterTab(new MeasureContentModel { ContentCategory = this.categoryList.Current.Name });
        }

        /// <summary>
        /// As an async void handler it cannot pass errors to the messenger, so it catches them
        /// itself. Item1 of the message is matched against ContentSerial and Item2 is the new
        /// favorite state. Both the stored response and the shown cells are updated, so a list
        /// rebuilt from the stored response keeps the change.
        /// </summary>
        private async void OnUpdateContentFavoriteState(object r, UpdateContentFavoriteStateMessage m)
        {
            try
            {
                if (this.responseData?.Educations != null)
                {
                    foreach (var item in this.responseData.Educations.Where(x => x.ContentSerial == m.Value.Item1))
                    {
                        item.IsFavorite = m.Value.Item2;
                    }
                }

                if (this.Items != null)
                {
                    foreach (var item in this.Items.OfType<EducationOneCellData>().Where(x => x.CellData1.ContentSerial == m.Value.Item1))
                    {
                        item.CellData1.IsFavorite = m.Value.Item2;
                    }
                }
            }
            catch (Exception exp)
            {
                await HandleException(exp, true);
            }
        }
    }

    /// <summary>
    /// 教育情報タブで使用するカテゴリ一覧
    /// </summary>
    public class CategoryCollection: ObservableCollection<CategorySelectData>
    {
        // タブに対応するカテゴリの数値
        private const string TAB_NO_ALL = "00";
        /// <summary>
        /// These code strings become CategorySelectData.No and are sent as the category in
        /// education requests.
        /// </summary>
        private const string TAB_NO_KOSODATE = "01";
        private const string TAB_NO_KYOIKU = "02";
        private const string TAB_NO_GAKUSHU = "03";
        private const string TAB_NO_JYUKEN = "04";
        private const string TAB_NO_SHINRO = "05";
        private const string TAB_NO_ENGLISH = "06";
        private const string TAB_NO_SEIKATU = "07";
        private const string TAB_NO_KANSENSHO = "08";
        /// <summary>
        /// The constructor adds categories in this dictionary's enumeration order, so the entry
        /// order here, not the numeric codes, sets the display order.
        /// </summary>
        private static Dictionary<string, string> _categoryNameDic = new()
        {
            { TAB_NO_ALL, "すべて" },
            { TAB_NO_KYOIKU, "教育動向" },
            { TAB_NO_KOSODATE, "子育て" },
            { TAB_NO_JYUKEN, "受験" },
            { TAB_NO_ENGLISH, "英語" },
            { TAB_NO_GAKUSHU, "学習法" },
            { TAB_NO_SEIKATU, "生活" },
            { TAB_NO_SHINRO, "進路・職業" },
            { TAB_NO_KANSENSHO, "感染症" },
        };

        /// <summary>
        /// Changed only by the constructor, which sets "all", and by SetSelection.
        /// </summary>
        public CategorySelectData Current { get; private set; }

        /// <summary> 『すべて』のインスタンスを取得 </summary>
        public CategorySelectData AllItem => this.First(x => x.No == TAB_NO_ALL);

        /// <summary>常時FIXのカテゴリ指定</summary>
        public static readonly string CATEGORY_ALL = TAB_NO_ALL;

        /// <summary>
        /// AllItem uses First, which would throw without an "00" entry; the dictionary above
        /// supplies one.
        /// </summary>
        public CategoryCollection()
        {
            // カテゴリ一覧の生成
            foreach (var category in _categoryNameDic.Select(x => new CategorySelectData { No = x.Key, Name = x.Value }))
            {
                base.Add(category);
            }

            // 『すべて』選択中に設定
            this.AllItem.IsSelected = true;
            this.Current = this.AllItem;
        }

        /// <summary>
        /// 引数指定の<paramref name="item"/>を選択の後、選択済を解除する
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SetSelection(CategorySelectData item)
        {
            // The item must not be null. Other entries are deselected by comparing No rather than
            // by reference, and the passed instance itself becomes Current.
            if (item.IsSelected is true)
            {
                return false;
            }

            item.IsSelected = true;
            this.Current = item;

            foreach (var te in this.Where(x => x.No != item.No))
            {
                te.IsSelected = false;
            }

            return true;
        }
    }

    /// <summary>
    /// 表示カテゴリ情報
    /// </summary>
    public class CategorySelectData : ExtendedBindableObject
    {
        private bool isSelected;

        /// <summary> カテゴリNO </summary>
        public string No { get; set; }

        /// <summary> カテゴリ名 </summary>
        public string Name { get; set; }

        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                RaisePropertyChanged(() => this.IsSelected);
            }
        }

        /// <summary>
        /// Equality uses only No and Name, and GetHashCode uses the same two fields. Changing
        /// either field while an instance is in a hashed collection breaks lookups there.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is not CategorySelectData data)
            {
                return false;
            }

            return this.No == data.No &&
                   this.Name == data.Name;
        }

        // Equalsをoverrideしたら、必ずGetHasCodeもオーバーライドする（Rider）
        public override int GetHashCode()
        {
            // Combines the hashes of No and Name in order; null strings hash without throwing
            // through EqualityComparer<string>.Default.
            var hashCode = 999655216;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.No);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            return hashCode;
        }
    }
}
