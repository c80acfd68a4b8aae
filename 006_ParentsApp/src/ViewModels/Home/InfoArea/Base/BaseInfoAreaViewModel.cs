/*
 * Base view model for one info list on the home screen. It sizes cells from the screen width and
 * holds the list adapter the view binds to. It also exposes platform-specific refresh hooks, both
 * gated by IsListRefreshRequired: on Android, RefreshListView can drop the adapter before asking
 * the view to refresh, and on iOS, InitScrollPos asks the view to reset scrolling.
 * LoadNextInfoAsync, RefreshViewModel and PreloadInfoEvent are virtual and do nothing here.
 * Initializing one area triggers PreloadInfoEvent on every neighbor area registered through
 * AddNeighborBaseInfoArea.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using Reactive.Bindings;

using DependencyService = Microsoft.Maui.Controls.DependencyService;

namespace ParentsApp.ViewModels.Home.InfoArea.Base
{
    /// <summary>
    /// infoエリアベースのViewModel
    /// </summary>
    public class BaseInfoAreaViewModel : ViewModelBase
    {
        protected const string trueIsAllRecordReturn = "1"; // 全件が返却されている場合
        /// <summary>
        /// InfoAreaのItemのサイズ
        /// </summary>
        protected const double WIDTH_RATE = 0.18; // 画面横幅に対して％(デフォルト)
        protected const double WIDTH_RATE_OVERRIDED = 0.23; // 画面横幅に対して%(オーバーライド用)
        /// <summary>
        /// Backing fields for IsTapped and IsSelected; assigning them directly skips the change
        /// notification the properties raise.
        /// </summary>
        protected bool isTapped;
        protected bool isSelected;
        private bool isListRefreshRequired;
        protected IAppCacheService appCacheService;
        protected ISettingsService settingsService;

        public BaseInfoAreaViewModel(IAppCacheService appCacheService, ISettingsService settingsService)
        {
            this.appCacheService = appCacheService;
            this.settingsService = settingsService;

            // Cell width is a fraction of the screen width in device-independent units. For
            // example, a 1080-pixel display at density 3 is 360 units wide, giving 360 × 0.18 =
            // 64.8. On other platforms WidthRequest stays 0 until it is set.
            if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid())
            {
                var density = Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo.Density;
                var deviceWidth = Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo.Width / density;
                WidthRequest = deviceWidth * WIDTH_RATE;
            }
        }

        #region プロパティ

        /// <summary>
        /// Cellの幅
        /// </summary>
        public double WidthRequest { get; set; }

        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// リスト名
        /// </summary>
        public string ListName { get; set; }

        /// <summary>
        /// ListViewのリフレッシュイベント
        /// </summary>
        public Action OnRefreshListView { get; set; }

        public Action<bool, Action> OnRefreshListViewForIOS { get; set; }

        public Action OnReloadData { get; set; } // ディレイロードイベント

        public Action OnInitScrollPos { get; set; }

        /// <summary>
        /// 家族のれん操作系のコマンド
        /// </summary>
        public AsyncReactiveCommand OpenItemCommand { get; } = new AsyncReactiveCommand();

        /// <summary>
        /// データアイテム
        /// </summary>
        public List<VirtualListCellData> Items
        {
            // Null until an adapter is assigned, so callers must handle null; otherwise it returns
            // the adapter's own item list.
            get
            {
                if (this.adapter == null)
                {
                    return null;
                }
                return this.adapter.Items;
            }
        }

        /// <summary>
        /// CollectionViewのリフレッシュがあるか
        /// </summary>
        public bool IsListRefreshRequired
        {
            // Gates both the Android adapter reset in RefreshListView and the iOS scroll reset in
            // InitScrollPos.
            get { return this.isListRefreshRequired; }
            set
            {
                this.isListRefreshRequired = value;
                base.RaisePropertyChanged(() => this.IsListRefreshRequired);
            }
        }

        /// <summary>
        /// タップされているかどうか
        /// </summary>
        public bool IsTapped
        {
            get { return this.isTapped; }
            set
            {
                this.isTapped = value;
                base.RaisePropertyChanged(() => this.IsTapped);
            }
        }

        /// <summary>
        /// 選択されているかどうか
        /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                base.RaisePropertyChanged(() => this.IsSelected);
            }
        }

        /// <summary>
        /// アプリから受け渡された子キー情報
        /// </summary>
        public ChildKeyInfoModel Child { get; set; }

        /// <summary>
        /// 都道府県コード未修飾
        /// </summary>
        public string PrefCode { get; set; }

        /// <summary>
        /// アプリから受け渡された興味情報
        /// </summary>
        public List<InterestTypeModel> Interests { get; set; }

        /// <summary>
        /// 親シリアル
        /// </summary>
        public string ParentSerial { get; set; }

        protected static readonly string TITLE_NO_ARTICLE = "記事がありません";

        /// <summary>
        /// ffアニメーション中かどうか
        /// </summary>
        public bool IsIgnoreInitializeAsync
        {
            get
            {
                return this.isIgnoreInitializeAsync;
            }
            set
            {
                this.isIgnoreInitializeAsync = value;
                RaisePropertyChanged(() => this.IsIgnoreInitializeAsync);
            }
        }

        #endregion

        #region メンバ変数

        // 一人で持ちうる情報
        protected LoadingInfo loadingInfo = new LoadingInfo();

        /// <summary>
        /// 矢印アイコンの表示区分
        /// </summary>
        public bool isVisibleIndicator;
        /// <summary>
        /// 矢印アイコンの表示区分
        /// </summary>
        public bool IsVisibleIndicator
        {
            // The public field can also be written directly, which bypasses this property's change
            // notification.
            get { return isVisibleIndicator; }
            set
            {
                this.isVisibleIndicator = value;
                RaisePropertyChanged(() => this.IsVisibleIndicator);
            }
        }

        /// <summary>
        /// Areas whose PreloadInfoEvent runs when this area initializes; AddNeighborBaseInfoArea
        /// keeps duplicates out.
        /// </summary>
        private List<BaseInfoAreaViewModel> neighborBaseInfoAreas = new List<BaseInfoAreaViewModel>();

        private ObservableCollection<BaseCellData> items;
        private VirtualListViewAdapter<VirtualListCellData> adapter;
        private bool isIgnoreInitializeAsync;

        /// <summary>
        /// リストビューのアダプター
        /// </summary>
        public VirtualListViewAdapter<VirtualListCellData> Adapter
        {
            get
            {
                return this.adapter;
            }
            set
            {
                this.adapter = value;
                base.RaisePropertyChanged(() => this.Adapter);
            }
        }



        /// <summary>
        /// Per-area loading counters and flags; Initialize resets all five values to 0 or false.
        /// </summary>
        protected class LoadingInfo
        {
            public int ScrollCount { get; set; }
            public int PreIndex { get; set; }
            public bool IsJustGotInfo { get; set; }
            public bool IsAllReturnRecord { get; set; }
            public int DataCount { get; set; }

            public void Initialize()
            {
                this.ScrollCount = 0;
                this.PreIndex = 0;
                this.IsJustGotInfo = false;
                this.IsAllReturnRecord = false;
                this.DataCount = 0;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// InitializeAsync
        /// </summary>
        /// <param name="navigationData">navigationData</param>
        /// <returns>非同期処理</returns>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Base initialization completes before neighbors are asked to preload; failures
                // from either step go to HandleException.
                await base.InitializeAsync(navigationData);

                // 情報を事前取得
                this.ExecutePreloadInfoEvent();
            }
            catch (Exception ex)
            {
                await base.HandleException(ex);
            }
        }

        /// <summary>
        /// リストビューのレンダリング
        /// </summary>
        public void SetItemsForAdapter(List<VirtualListCellData> items, VirtualListCellData header = null)
        {
            // Each call builds a new adapter over the given list, adding the header row only when
            // one is passed. Assigning Adapter raises the change the view binds to.
            VirtualListViewAdapter<VirtualListCellData> adapter = null;
            if (header == null)
            {
                adapter = new VirtualListViewAdapter<VirtualListCellData>(items);
            }
            else
            {
                // ヘッダーあり
                adapter = new VirtualListViewAdapter<VirtualListCellData>(items, header);
            }

            this.Adapter = adapter;
        }

        /// <summary>
        /// リストビューのリフレッシュ
        /// </summary>
        public void RefreshListView()
        {
            // Android only. When a refresh is required, the adapter is set to null first, so the
            // view sees the list removed before its refresh callback runs. On iOS the method does
            // nothing.
            if (DeviceUtils.IsAndroid())
            {
                if (this.IsListRefreshRequired)
                {
                    this.Adapter = null;
                }
                OnRefreshListView?.Invoke();
            }
        }

        /// <summary>
        /// IOS時のスクロール位置を初期化する
        /// </summary>
        public void InitScrollPos()
        {
            // iOS only, and only when a refresh is required; the view's callback may be unset, in
            // which case nothing happens.
            if (DeviceUtils.IsIOS())
            {
                if (this.IsListRefreshRequired)
                {
                    OnInitScrollPos?.Invoke();
                }
            }
        }

        /// <summary>
        /// View上でのviewmodel上の必要な再設定
        /// </summary>
        public virtual void RefreshViewModel()
        {

        }


        /// <summary>
        /// 次の情報を取得
        /// </summary>
        public virtual async Task LoadNextInfoAsync(int index)
        {
            // Completes at once here; overrides supply the loading for the given index.
            await Task.CompletedTask;
        }

        /// <summary>
        /// 近くのinfoエリアを追加
        /// </summary>
        /// <param name="viewModel"></param>
        public void AddNeighborBaseInfoArea(BaseInfoAreaViewModel viewModel)
        {
            // Duplicate registrations are skipped by checking List.Contains first.
            if (!this.neighborBaseInfoAreas.Contains(viewModel))
            {
                this.neighborBaseInfoAreas.Add(viewModel);
            }
        }

        /// <summary>
        /// 情報の事前取得をするためのイベントハンドラー
        /// </summary>
        public virtual async Task PreloadInfoEvent()
        {
            // The default preload only waits 1 ms.
            await Task.Delay(1); // 抽象クラス定義のための仮
        }

        /// <summary>
        /// Starts each neighbor's preload without awaiting it, so the loop does not wait for one
        /// preload to finish before starting the next. The catch records exceptions thrown while
        /// starting a preload to Crashlytics, tagged with this method's name, when that service is
        /// registered.
        /// </summary>
        private void ExecutePreloadInfoEvent()
        {
            try
            {
                foreach (var biVM in this.neighborBaseInfoAreas)
                {
                    biVM.PreloadInfoEvent();
                }
            }
            catch (Exception e)
            {
                DependencyService.Get<Services.Crashlytics.ICrashlyticsService>()?.RecordException(e, nameof(ExecutePreloadInfoEvent));
            }
        }

        #endregion
    }
}
