/*
 * Runs the print list screen: it reads saved prints through the print info service, filters them
 * by the selected children, and shows them as two display lists, one by registration date and one
 * by reminder date. Prints are added to the screen in batches of up to 50. Items waiting to be
 * shown sit in the stock lists, and each batch is removed from its stock as it is laid out. Every
 * batch passes through the same steps: separator labels are set first, then blank padding items
 * are inserted so that each label starts a new row of two, and the padding state carries over to
 * the next batch. The same class also runs the modal delete mode, where a second instance built
 * from a DeletePrintInfo holds the selected ids and reloads the original list after a deletion
 * succeeds. InitializeAsync picks one of these modes from the type of the navigation argument.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Print;
using ParentsApp.Models.Review;
using ParentsApp.Services.Print;
using ParentsApp.Services.Review;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

/// <summary>
/// プリント一覧のViewModel
/// </summary>
public class PrintItemsViewModel : ViewModelBase
{
    // レイアウトの横幅の係数
    private const double WIDTH_ADJ = 2.2;

    // レイアウトの高さの係数
    private const double HEIGHT_ADJ = 1.37;

    // サムネイルのレイアウトの係数
    private const int THUMBNAIL_ADJ = 8;

    // アイテムの高さからサムネイルの高さを引く係数
    private const int THUMBNAIL_DIFFERENCE = 22;

    // レイアウトの最大個数
    private const int MAX_DATA = 300;

    // チェックボックスの表示上限
    private const int MAX_CHECK = 10;

    // 画面表示調整用
    private const int DISPLAY_ADJUST = 10;

    // 画面サイズ取得失敗
    private const int SCREEN_SIZE_FAILURE = -1;

    /// <summary>
    /// Batch size: CheckNumberOfData takes at most this many prints from a stock list per call, so
    /// 120 prints are laid out as 50, 50, then 20.
    /// </summary>
    private const int ACQUISITION_NUMBER = 50;

    private const string PRINT_TITLE = "プリント一覧";

    private const string PRINT_RESULT_TITLE = "検索結果";

    private const string NOTSET = "未設定";

    private const string AFTER_TOMORROW = "明日以降";

    private const string LAST_WEEK = "過去一週間";

    private const string PAST = "過去";

    private const string DELETE_LABEL = "選択したプリントを削除";

    /// <summary>
    /// Argument that DeletePrintAsync passes to the source list's InitializeAsync. Being a string,
    /// it matches none of the typed branches there and falls through to the view-type branches.
    /// </summary>
    private const string INITIALIZATION_PARAM_DELETED = "deleted";

    /// <summary>
    /// Grid row values bound through ScrollViewRow and ScrollViewRowSpan. Row 0 with span 2 is used
    /// when the past-reminder button is hidden, and row 1 with span 1 is used otherwise.
    /// </summary>
    private const string ROW_ZERO = "0";

    private const string ROW_ONE = "1";

    private const string ROW_TWO = "2";

    /// <summary>
    /// DateTime.CompareTo results as SetSeparateLabel uses them: -1 means the reminder is still
    /// ahead of the current time, 0 means it is exactly equal, and 1 means it is behind.
    /// </summary>
    private const int CASE_AFTER_TOMORROW = -1;

    private const int CASE_TODAY = 0;

    private const int CASE_PAST = 1;

    /// <summary>
    /// Day threshold, compared with TimeSpan.Days: a reminder 6 days 2 hours old has Days 6 and
    /// counts as past, while one 5 days 23 hours old counts as within the last week.
    /// </summary>
    private const int SIX_DAYS_AGO = 6;

    /// <summary>
    /// Day gaps used by RequestReview between review prompts: 60 after the first or second prompt,
    /// 365 after the third.
    /// </summary>
    private const int TWO_MONTHS = 60;

    private const int ONE_YEAR = 365;

    private const int DISPLAY_START = 10;

    private const int DISPLAY_LIMIT = 3;

    /// <summary>
    /// Lists holding 1 to this many layout items are padded at the bottom straight away, because
    /// they hold too few items to trigger paging.
    /// </summary>
    private const int SPACE_ADDITION_MIN = 4;

    // よく使うタグの初期値
    private readonly string[] INITIALIZE_TAG_LIST = Const.DEFAULT_TAGS;

    private readonly string printManagementUrl = App.AppConfigs.ExplanationPrintManagementUrl;

    private readonly IPrintInfoService _printInfoService;

    private readonly ISettingsService _settingsService;  // 端末設定値保存用のメモリを参照するためのインターフェース

    // 画面表示サイズ取得完了フラグ
    private bool isSetSize = false;

    // 画面表示判定用
    private bool isShowHeader = false;

    // 削除用ビューの表示判定用
    private bool isDeleteView = false;

    // ヘッダーを切り替え
    private string? headerTitle;

    // プリントがない時の表示
    private bool isNoItem = false;

    // 検索結果表示
    private bool isResultView = false;

    // 検索結果がない時の表示
    private bool isNoResult = false;

    // チェック押下状態検出判定用
    private bool isTapped = false;

    // アイテムの幅
    private int itemWidth;

    // アイテムの高さ
    private int itemHeight;

    // 登録日タブの選択状態を表示
    private bool isRegisterDateTab = false;

    // 登録日タブの選択可能を表示
    private bool isRegisterDateTabEnable = false;

    // リマインダータブの選択状態を表示
    private bool isReminderTab;

    // リマインダータブの選択可能を表示
    private bool isReminderTabEnable = false;

    // セパレーターのラベル
    private string? separateLabel;

    // ScrollViewのRow
    private string? scrollViewRow;

    // ScrollViewのRowSpan
    private string? scrollViewRowSpan;

    // 写真の縮小用サムネイルのサイズ
    private int thumbnailHeight;

    // 写真の縮小用サムネイルのサイズ
    private int thumbnailWidth;

    // 「リマインダーを使った保存先」の文言切り替え
    private bool isHidePastRemindBtn = false;

    // 「リマインダーを使った保存先」の文言切り替え
    private bool isPastRemind = false;

    // フッター登録ボタンの制御
    private bool isRegisterButton;

    // フッター削除ボタンの制御
    private bool isDeleteButton;

    // メニューの表示判定用
    private bool isMenu = false;

    // 次の確保処理へ移る機能の制御
    private bool isInit;

    // 優先度の切り替え処理中の判定
    private bool isSwitchingPriority = false;

    // 登録日タブ表示中に指定数(約60列)を超えたか判定
    private bool isRegisterDisplayCompleted = false;

    // リマインダータブ表示中に約60列回数を超えたか判定
    private bool isReminderDisplayCompleted = false;

    // 改行位置の判定用(登録日順)
    private int registerLineBreakNum = 1;

    // 改行位置の判定用(リマインダー順)
    private int remindLineBreakNum = 1;

    // セパレーターラベルの一覧(登録日順)
    private List<string>? separateRegisterLabelList;

    // セパレーターラベルの一覧(リマインダー順)
    private List<string>? separateReminderLabelList;

    // 削除対象(登録日順)
    private List<int>? deleteList;

    // プリント情報(登録日順)
    private PrintInfoModel? readDataRegisterDateOrder;

    // プリント情報(リマインダー順)
    private PrintInfoModel? readDataRemindDateOrder;

    // 検索結果パターン
    private List<PrintItemModel>? searchedPrintData = new List<PrintItemModel>();

    // 表示用登録データ一覧
    private ObservableCollection<PrintLayoutItem>? registerDateDisplayList;

    // 表示用リマインダデータ
    private ObservableCollection<PrintLayoutItem>? reminderDateDisplayList;

    // ヘルパー
    private PrintItemsViewModelHelper helper = new PrintItemsViewModelHelper();

    // 表示可能なデータを保持(登録日順)
    private List<PrintItemModel>? registerDateStock;

    // 表示可能なデータを保持(リマインダー順)
    private List<PrintItemModel>? reminderDateStock;

    // 表示可能なデータを退避(リマインダー順)
    private List<PrintItemModel>? reminderDateStockBackup;

    // 「リマインダーを使った保存先」リスト
    private List<PrintLayoutItem>? pastList;

    /// <summary>
    /// Created unsignaled. On Android, CameraRollAccessConfirmation blocks a worker thread on it
    /// until FinishWaitingAndroid9Permission calls Set. Nothing in this class calls Reset, so after
    /// the first Set every later WaitOne returns at once.
    /// </summary>
    private ManualResetEvent android9PermissionWaitingEvent = new ManualResetEvent(false);

    // アイテムの詳細からの戻り先判定用
    private bool isReminderSort;

    // プリント編集画面から戻るためのView
    private PrintItemsViewModel? transitionSource;

    // 呼び出し先のView判定用
    private ViewType currentviewType = ViewType.Default;

    // セパレーターの種類
    private enum SeparateType
    {
        // 登録日順
        Register,

        // リマインダー順
        Remind,
    }

    /// <summary>
    /// 画面表示判定用
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// The list shows every stored print (Default) or a search result held in searchedPrintData
        /// (Search). InitializeAsync, CheckSearchResultView and FilterViewAsync branch on this
        /// value.
        /// </summary>
        Default,
        Search,
    }

    // 写真の保存先パス
    private string? photoDirPath;

    // 子供の絞り込み情報
    private IReadOnlyList<ChildFilterData>? childList;

    // 初期化済みの場合は再表示時に一覧を更新する
    private bool isInitialized = false;

    /// <summary>
    /// Only stores the two services. Loading and layout wait until InitializeAsync is called.
    /// </summary>
    public PrintItemsViewModel(
        IPrintInfoService printInfoService,
        ISettingsService settingsService)
    {
        _printInfoService = printInfoService;
        _settingsService = settingsService;
    }

    /// <summary>
    /// Other code can set the view type from outside, but only this class can read it. Internal
    /// code reads and writes the backing field directly.
    /// </summary>
    public ViewType CurrentviewType
    {
        private get { return currentviewType; }  // 呼び出し先の遷移判定用
        set { currentviewType = value; }
    }

    /// <summary>
    /// ヘッダーの表示・非表示を制御
    /// </summary>
    public bool IsShowHeader
    {
        get => isShowHeader;
        set
        {
            isShowHeader = value;
            RaisePropertyChanged(() => IsShowHeader);
        }
    }

    /// <summary>
    /// 削除要の表示切り替え
    /// </summary>
    public bool IsDeleteView
    {
        get => isDeleteView;
        set
        {
            isDeleteView = value;
            RaisePropertyChanged(() => IsDeleteView);
        }
    }

    /// <summary>
    /// タイトルの切り替え
    /// </summary>
    public string? HeaderTitle
    {
        get => headerTitle;
        set
        {
            headerTitle = value;
            RaisePropertyChanged(() => HeaderTitle);
        }
    }

    /// <summary>
    /// プリントがないのを知らせる画面を表示する用
    /// </summary>
    public bool IsNoItem
    {
        get => isNoItem;
        set
        {
            isNoItem = value;
            RaisePropertyChanged(() => IsNoItem);
        }
    }

    /// <summary>
    /// 検索結果画面の切り替えフラグ
    /// </summary>
    public bool IsResultView
    {
        get => isResultView;
        set
        {
            isResultView = value;
            RaisePropertyChanged(() => IsResultView);
        }
    }

    /// <summary>
    /// 検索結果がない時の表示
    /// </summary>
    public bool IsNoResult
    {
        get => isNoResult;
        set
        {
            isNoResult = value;
            RaisePropertyChanged(() => IsNoResult);
        }
    }

    /// <summary>
    /// チェック押下状態検出
    /// </summary>
    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// アイテムの幅
    /// </summary>
    public int ItemWidth
    {
        get => itemWidth;
        set
        {
            itemWidth = value;
            RaisePropertyChanged(() => ItemWidth);
        }
    }

    /// <summary>
    /// アイテムの高さ
    /// </summary>
    public int ItemHeight
    {
        get => itemHeight;
        set
        {
            itemHeight = value;
            RaisePropertyChanged(() => ItemHeight);
        }
    }

    /// <summary>
    /// 登録日タブの選択状態を表示
    /// </summary>
    public bool IsRegisterDateTab
    {
        get => isRegisterDateTab;
        set
        {
            isRegisterDateTab = value;
            RaisePropertyChanged(() => IsRegisterDateTab);
        }
    }

    /// <summary>
    /// 登録日タブの選択可能を表示
    /// </summary>
    public bool IsRegisterDateTabEnable
    {
        get => isRegisterDateTabEnable;
        set
        {
            isRegisterDateTabEnable = value;
            RaisePropertyChanged(() => IsRegisterDateTabEnable);
        }
    }

    /// <summary>
    /// リマインダータブの選択状態を表示
    /// </summary>
    public bool IsReminderTab
    {
        get => isReminderTab;
        set
        {
            isReminderTab = value;
            RaisePropertyChanged(() => IsReminderTab);
        }
    }

    /// <summary>
    /// リマインダータブの選択可能を表示
    /// </summary>
    public bool IsReminderTabEnable
    {
        get => isReminderTabEnable;
        set
        {
            isReminderTabEnable = value;
            RaisePropertyChanged(() => IsReminderTabEnable);
        }
    }

    /// <summary>
    /// ScrollViewのRow
    /// </summary>
    public string? ScrollViewRow
    {
        get => scrollViewRow;
        set
        {
            scrollViewRow = value;
            RaisePropertyChanged(() => ScrollViewRow);
        }
    }

    /// <summary>
    /// ScrollViewのRowSpan
    /// </summary>
    public string? ScrollViewRowSpan
    {
        get => scrollViewRowSpan;
        set
        {
            scrollViewRowSpan = value;
            RaisePropertyChanged(() => ScrollViewRowSpan);
        }
    }

    /// <summary>
    /// 削除ボタンのラベル
    /// </summary>
    private string? deleteLabel;

    /// <summary>
    /// Footer delete label. SwitchFooterDeleteButton appends the count of selected prints to it.
    /// </summary>
    public string? DeleteLabel
    {
        get => deleteLabel;
        set
        {
            deleteLabel = value;
            RaisePropertyChanged(() => DeleteLabel);
        }
    }

    /// <summary>
    /// 写真の縮小用サムネイルのサイズ(Height)
    /// </summary>
    public int ThumbnailHeight
    {
        get => thumbnailHeight;
        set
        {
            thumbnailHeight = value;
            RaisePropertyChanged(() => ThumbnailHeight);
        }
    }

    /// <summary>
    /// 写真の縮小用サムネイルのサイズ(Width)
    /// </summary>
    public int ThumbnailWidth
    {
        get => thumbnailWidth;
        set
        {
            thumbnailWidth = value;
            RaisePropertyChanged(() => ThumbnailWidth);
        }
    }

    /// <summary>
    /// 「リマインダーを使った保存先」の文言切り替え
    /// </summary>
    public bool IsPastRemind
    {
        get => isPastRemind;
        set
        {
            isPastRemind = value;
            RaisePropertyChanged(() => IsPastRemind);
        }
    }

    /// <summary>
    /// フッター登録ボタンの制御
    /// </summary>
    public bool IsRegisterButton
    {
        get => isRegisterButton;
        set
        {
            isRegisterButton = value;
            RaisePropertyChanged(() => IsRegisterButton);
        }
    }

    /// <summary>
    /// フッター削除ボタンの制御
    /// </summary>
    public bool IsDeleteButton
    {
        get => isDeleteButton;
        set
        {
            isDeleteButton = value;
            RaisePropertyChanged(() => IsDeleteButton);
        }
    }

    /// <summary>
    /// メニュー表示の制御
    /// </summary>
    public bool IsMenu
    {
        get => isMenu;
        set
        {
            isMenu = value;
            RaisePropertyChanged(() => IsMenu);
        }
    }

    /// <summary>
    /// 初期化中判定用
    /// </summary>
    public bool IsInit
    {
        get => isInit;
        set
        {
            isInit = value;
            RaisePropertyChanged(() => IsInit);
        }
    }

    /// <summary>
    /// 指定回数ぶんの一覧に表示するプリントの一覧(登録日順)
    /// </summary>
    public ObservableCollection<PrintLayoutItem>? RegisterDateDisplayList
    {
        get => registerDateDisplayList;
        set
        {
            registerDateDisplayList = value;
            RaisePropertyChanged(() => RegisterDateDisplayList);
        }
    }

    /// <summary>
    /// 指定回数ぶんの一覧に表示するプリントの一覧(リマインダー順)
    /// </summary>
    public ObservableCollection<PrintLayoutItem>? ReminderDateDisplayList
    {
        get => reminderDateDisplayList;
        set
        {
            reminderDateDisplayList = value;
            RaisePropertyChanged(() => ReminderDateDisplayList);
        }
    }

    /// <summary>
    /// 戻り値の取得用
    /// </summary>
    public bool IsReminderSort
    {
        get => isReminderSort;
        set
        {
            isReminderSort = value;
            RaisePropertyChanged(() => IsReminderSort);
        }
    }

    /// <summary>
    /// 登録日順タブに切り替える
    /// </summary>
    public ICommand RegisterDateTabCommand => new Command(
        execute: () =>
        {
            // Each command sets IsTapped while it runs, and every canExecute checks !IsTapped, so
            // a second tap is refused while the first action is still in progress. The first two
            // commands also require a connection and an enabled tab.
            IsTapped = true;
            SelectRegisterDateTab();
            ((Command)RegisterDateTabCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return IsConnected && !IsTapped && IsRegisterDateTabEnable;
        });

    /// <summary>
    /// リマインダ順タブに切り替える
    /// </summary>
    public ICommand ReminderTabCommand => new Command(
        execute: () =>
        {
            IsTapped = true;
            SelectReminderTab();
            ((Command)ReminderTabCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return IsConnected && !IsTapped && IsReminderTabEnable;
        });

    /// <summary>
    /// リマインダを使った保存先を列挙
    /// </summary>
    public ICommand ShowPastRemindCommand => new Command(
        execute: async () =>
        {
            // The command awaits the rebuild of the reminder list from the backup before it clears
            // IsTapped, so taps during that rebuild are refused.
            IsTapped = true;
            await ShowPastRemindAsync();
            ((Command)ShowPastRemindCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return IsConnected && !IsTapped;
        });

    /// <summary>
    /// メニュー内容を切り替える
    /// </summary>
    public ICommand SwitchMenuFrameCommand => new Command(
        execute: () =>
        {
            IsTapped = true;
            SwitchMenuFrame();
            ((Command)SwitchMenuFrameCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return IsConnected && !IsTapped;
        });

    /// <summary>
    /// プリント編集画面に移動する
    /// </summary>
    public ICommand OpenPrintRegistEditViewCommand => new Command(
        execute: async () =>
        {
            // Before opening the register screen, the flow may stop at the account prompt or show
            // the one-time image save dialog.
            IsTapped = true;
            await OpenPrintRegistEditViewAsync();
            ((Command)OpenPrintRegistEditViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// アイテム選択時の処理
    /// </summary>
    public ICommand PrintItemCommand => new Command<PrintLayoutItem>(
        execute: async (PrintLayoutItem item) =>
        {
            // In delete mode a tap toggles the item's selection; otherwise it opens the detail
            // screen. PrintItemAsync decides which.
            IsTapped = true;
            await PrintItemAsync(item);
            ((Command)PrintItemCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintLayoutItem model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 優先度の切り替え
    /// </summary>
    public ICommand SwitchPriorityCommand => new Command<PrintLayoutItem>(
        execute: async (PrintLayoutItem item) =>
        {
            // SwitchPriorityAsync holds IsBusy for a fixed second after the toggle, so IsTapped
            // stays set at least that long.
            IsTapped = true;
            await SwitchPriorityAsync(item);
            ((Command)SwitchPriorityCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintLayoutItem model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 検索画面に移動する
    /// </summary>
    public ICommand OpenPrintSearchViewCommand => new Command<PrintItemModel>(
        execute: async (PrintItemModel model) =>
        {
            // OpenPrintSearchViewAsync marks this list as Search before it navigates. When the
            // search screen returns a result, InitializeAsync then takes the search branch.
            IsTapped = true;
            await OpenPrintSearchViewAsync();
            ((Command)OpenPrintSearchViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintItemModel model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 削除画面に遷移する
    /// </summary>
    public ICommand OpenPrintDeleteViewCommand => new Command<PrintItemModel>(
        execute: async (PrintItemModel model) =>
        {
            // Opens a second PrintItemsViewModel as a modal in delete mode, with this instance as
            // its source.
            IsTapped = true;
            await OpenPrintDeleteViewAsync();
            ((Command)OpenPrintDeleteViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintItemModel model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// メニューで「よく使うタグ」が押下された場合。
    /// </summary>
    public ICommand OpenTagEditViewCommand => new Command<PrintItemModel>(
        execute: async (PrintItemModel model) =>
        {
            IsTapped = true;
            await OpenTagEditViewAsync();
            ((Command)OpenPrintDeleteViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintItemModel model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 削除確認ポップアップを表示用
    /// </summary>
    public ICommand ShowConfirmDeletionCommand => new Command(
        execute: async () =>
        {
            // Only shows the deletion prompt when at least one print is selected.
            IsTapped = true;
            await ShowConfirmDeletionAsync();
            ((Command)ShowConfirmDeletionCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 削除画面を閉じる
    /// </summary>
    public ICommand ClosePrintDeleteCommand => new Command<PrintItemModel>(
        execute: (PrintItemModel model) =>
        {
            // Used by the delete-mode instance to leave its modal page and return to the source
            // list.
            IsTapped = true;
            ClosePrintDelete();
            ((Command)ClosePrintDeleteCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: (PrintItemModel model) =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 検索結果を解除する
    /// </summary>
    public ICommand CloseSearchResultCommand => new Command(
        execute: async () =>
        {
            // Drops the search result and reinitializes the whole screen as the full list.
            IsTapped = true;
            await CloseSearchResultAsync();
            ((Command)CloseSearchResultCommand).ChangeCanExecute();
            IsTapped = false;
        },
        canExecute: () =>
        {
            return !IsTapped;
        });

    /// <summary>
    /// 子供リスト
    /// </summary>
    public IReadOnlyList<ChildFilterData>? ChildList
    {
        get => childList;
        set
        {
            childList = value;
            RaisePropertyChanged(() => ChildList);
        }
    }

    /// <summary>
    /// 指定回数ぶんの一覧に表示するプリントの一覧更新用ヘルパー
    /// </summary>
    public IPrintItemsRefreshHelper PrintItemsRefreshHelper { get; set; }

    /// <summary>
    /// 子供選択ボタンタップ時の処理
    /// </summary>
    public ICommand ChildTapCommand => new Command<ChildFilterData>(
    execute: async (selectedChildData) =>
    {
        // Filtering runs in try/finally, so IsBusy and IsTapped are cleared even if UpdateChild or
        // FilterViewAsync throws. The analytics call runs only after the filter has finished.
        try
        {
            IsTapped = true;
            IsBusy = true;
            // Order matters: the child's selection is toggled first so that FilterViewAsync reads
            // the new selection when it rebuilds both lists.
            UpdateChild(selectedChildData);
            await FilterViewAsync();
            MeasureEventByFilterChild();
        }
        finally
        {
            IsBusy = false;
            ((Command)ChildTapCommand).ChangeCanExecute();
            IsTapped = false;
        }
    },
    canExecute: (_) =>
    {
        return !IsTapped;
    });

    /// <summary>
    /// ホーム画面への遷移処理
    /// </summary>
    public Action<bool> NavigateToHomeAction { get; set; }

    /// <summary>
    /// 画面初期化処理
    /// </summary>
    public override async Task InitializeAsync(object? navigationData)
    {
        // ディープリンクでリストを表示した場合、ディープリンク情報を間違って引き継ぎ続けてしまうことを防ぐためディープリンク情報をクリアする
        if (AppCacheService.IsFromDeferredDeepLink())
        {
            AppCacheService.DeferredDeepLinkUriQuery = null;
        }

        // IsInit stays true until InitPrintItemSizeAsync finishes, and IsBusy until layout sizing
        // is done or a load fails.
        IsInit = true;
        IsBusy = true;

        await base.InitializeAsync(navigationData);

        // When returning from another screen with an argument, the existing child list is kept, so
        // the user's child selection survives. A null argument always rebuilds the list.
        if (navigationData == null || ChildList == null)     // 別のビューからの引数が無い場合に、childListが初期化されていない場合は初期化する
        {
            ChildList = await helper.CreateChildList();
        }

        // The reminder tab is selected as a starting state. InitializeViewAsync later picks the
        // final tab from IsReminderSort.
        SelectReminderTab();
        // Both line-break parities restart at 1 because the display lists are rebuilt from empty,
        // so the first label in a fresh list must not get a blank before it.
        registerLineBreakNum = 1;
        remindLineBreakNum = 1;
        // A bool argument is the returning screen's record of which tab was active.
        if (navigationData is bool)
        {
            IsReminderSort = (bool)navigationData; // リマインダー順からの遷移判定用
        }

        // 表示プリント一覧の初期化
        InitializePrintDisplayList();

        string? dirPath = await _printInfoService.GetDirPathAsync();            // プリント情報格納ディレクトリ
        photoDirPath = await _printInfoService.GetPhotoDirPathAsync();          // 写真格納ディレクトリ取得(表示用)

        // Without a directory, an empty model is put in place so that InitializeViewAsync can
        // still read Prints.Count, which then shows the no-item state.
        if (string.IsNullOrEmpty(dirPath))
        {
            readDataRegisterDateOrder = new PrintInfoModel
            {
                Prints = new List<PrintItemModel>(),
            };

            await ShowFailureDialogAsync(Const.FAILURE_PRINT_DIRECTORY_0000, Const.FAILURE_PRINT_DIRECTORY_MESSAGE);
        }
        else if (navigationData is SearchPrintItemResultModel)
        {
            // Search branch: every child is marked selected so that the child filter in
            // InitializePrintDataAsync hides none of the search results.
            currentviewType = ViewType.Search;

            // 検索結果の場合
            SearchPrintItemResultModel printItem = (SearchPrintItemResultModel)navigationData;
            if (ChildList != null)
            {
                foreach (var childs in ChildList)
                {
                    childs.IsSelected = true;
                }
            }

            await SetSearchResultPrintDataAsync(printItem.ResultDetails);
        }
        else if (navigationData is DeletePrintInfo)
        {
            // Delete branch: this instance takes the source list's view type and search result, so
            // it shows the same set of prints the user was looking at.
            DeletePrintInfo printItem = (DeletePrintInfo)navigationData;
            currentviewType = printItem.TransitionSource.currentviewType;
            if (currentviewType == ViewType.Search)
            {
                searchedPrintData = printItem.TransitionSource.searchedPrintData;
            }

            // Delete mode hides the register button, and the delete button stays hidden until
            // SetDeleteAsync or AddDeleteId adds a selection.
            IsDeleteView = true;
            IsRegisterButton = false;
            IsDeleteButton = false;
            DeleteLabel = DELETE_LABEL;
            deleteList = new List<int>();

            await SetPrintDataOnDeleteViewAsync(printItem.TransitionSource.searchedPrintData, currentviewType);
        }
        else if (currentviewType == ViewType.Default)
        {
            // 画面遷移のたびに一覧を取得する

            // 初期化済みの場合は一覧の表示を更新する
            if (isInitialized)
            {
                // On repeat visits the collection view on the tab being returned to is refreshed
                // through the helper, then the data is reloaded from storage just below.
                if (IsReminderSort)
                {
                    PrintItemsRefreshHelper.RefreshReminderDateCollectionView();
                }
                else
                {
                    PrintItemsRefreshHelper.RefreshRegisterDateCollectionView();
                }
            }

            // A false result means deserialization failed and the dialog has already been shown.
            // Initialization stops here, skipping layout sizing, tag setup and tracking.
            if (!(await SetDefaultPrintDataAsync()))
            {
                IsBusy = false;
                return;
            }
        }
        else
        {
            // Reached when the list is in Search mode but the argument is not a new search result,
            // for example the "deleted" string. The kept search result is matched against a fresh
            // read from storage, so deleted prints drop out.
            await SetFoundPrintDataAsync(searchedPrintData);   // 削除を登録日順で押下して、削除画面の「戻る」を押下して遷移してきた時
        }

        // Shared steps for all branches: reset the view state, apply search-result header and
        // flags, set up delete mode, then open a detail page if an int notification id was passed.
        await InitializeViewAsync();
        CheckSearchResultView(currentviewType);
        CheckOpenDeleteView(navigationData);
        // An int argument is a notification id. PushPrintItemDetailView opens that print's detail
        // page, or switches to the reminder tab if the print is not in the list.
        if (navigationData is int notificationID)
        {
            await PushPrintItemDetailView(notificationID);
        }

        // Seeds default tags only while the first-read setting is still set.
        await InitDefaultTagMaster();
        if (IsDeleteView == true)
        {
            // The screen id sent to both trackers depends on whether this instance is in delete
            // mode.
            TealiumSettings.TrackViewIdName("41.1.1", "print_list_del");
            DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName("41.1.1", "print_list_del");
        }
        else
        {
            TealiumSettings.TrackViewIdName("41.1.0", "print_list");
            DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName("41.1.0", "print_list");
        }
        RequestReview();

        // Set last, so the collection-view refresh runs only on later calls and not on the first
        // load.
        isInitialized = true;
    }

    /// <summary>
    /// プリント情報を初期化処理
    /// </summary>
    public async Task InitializePrintDataAsync(List<PrintItemModel>? registerData, List<PrintItemModel>? remindData)
    {
        // Both arms yield registerData.Count, so the delay below grows with the number of prints:
        // for example, 120 prints wait 1200 ms.
        int countAcquisitionNumber = registerData.Count == 0 ? 0 : registerData.Count;

        if (!IsDeleteView)
        {
            // The register button is hidden only when the count is exactly MAX_DATA (300), so 299
            // prints still allow registering.
            IsRegisterButton = registerData.Count != MAX_DATA ? true : false;
        }

        // Waits 10 ms per print before building layout items.
        await Task.Delay(countAcquisitionNumber * DISPLAY_ADJUST);

        // 登録日順:表示可能なデータを保持
        registerDateStock = helper.Filter(registerData.ToList(), childList);

        // 新規登録データ
        CreatePrintItemList(registerDateStock, SeparateType.Register);

        // リマインダー順:表示可能なデータを保持
        reminderDateStock = MoveRemindUnsetDataToEnd(helper.Filter(remindData, childList));
        // The backup is built by its own filter call instead of by reusing reminderDateStock.
        // ShowPastRemindAsync rebuilds the full reminder list from it after the stock has been
        // narrowed and consumed.
        reminderDateStockBackup = MoveRemindUnsetDataToEnd(helper.Filter(remindData, childList));
        // Also splits off old reminders and sets isHidePastRemindBtn, which InitializeViewAsync
        // reads afterwards.
        InitReminderPrintItemList(reminderDateStock); // 新規リマインダーデータ
    }

    /// <summary>
    /// 表示プリント一覧の初期化
    /// </summary>
    public void InitializePrintDisplayList()
    {
        // 「リマインダーを使った保存先」の表示を初期化
        IsPastRemind = true;

        // 取得済みプリントのリスト初期化
        RegisterDateDisplayList = new ObservableCollection<PrintLayoutItem>();
        // Stocks are set to null rather than emptied. The next-batch methods read null as "nothing
        // loaded" and return false once bottom space has been added.
        registerDateStock = null;
        ReminderDateDisplayList = new ObservableCollection<PrintLayoutItem>();
        reminderDateStock = null;
        reminderDateStockBackup = null;
        // Label lists are reset because SetSeparateLabel marks a label only the first time it
        // appears in a list. Without a reset, a rebuilt list would have no section headers.
        separateRegisterLabelList = new List<string>();
        separateReminderLabelList = new List<string>();
        pastList = new List<PrintLayoutItem>();
    }

    /// <summary>
    /// プリントデータを作成する処理 (登録日順) 
    /// </summary>
    public async Task<bool> CreateNextRegisterPrintDataAsync()
    {
        // 取得済み件数が0件以上あれば付加
        if (registerDateStock == null || registerDateStock.Count == 0)
        {
            // The first call that finds no stock pads the bottom once and sets the completed flag.
            // InitializeViewAsync and FilterViewAsync clear that flag again.
            if (isRegisterDisplayCompleted == false)
            {
                isRegisterDisplayCompleted = true;
                AddPrintListBottomSpace(RegisterDateDisplayList);
                return true;
            }
        }

        // After padding, a null stock returns false. An empty but non-null stock continues below
        // and adds an empty batch, so it still returns true.
        if (registerDateStock == null)
        {
            return false;
        }

        IsBusy = true;
        // Waits 10 ms per remaining print, so 70 waiting prints hold IsBusy for 700 ms before the
        // next batch of up to 50 is laid out.
        await Task.Delay(registerDateStock.Count * DISPLAY_ADJUST);
        CreatePrintItemList(registerDateStock, SeparateType.Register);
        IsBusy = false;

        return true;
    }

    /// <summary>
    /// リマインダー順にプリントデータを作成する処理 (リマインダー順)
    /// </summary>
    public async Task<bool> CreateNextReminderPrintDataAsync()
    {
        // 取得済み件数が0件以上あれば付加
        if (reminderDateStock == null || reminderDateStock.Count == 0)
        {
            // Same flow as the registration-date version. The only difference is that padding here
            // is wrapped to absorb one platform exception.
            if (isReminderDisplayCompleted == false)
            {
                isReminderDisplayCompleted = true;
                // Only an exception whose runtime type name is the iOS native exception type is
                // swallowed; any other exception propagates. The completed flag is set before the
                // call, so padding is not retried.
                try
                {
                    AddPrintListBottomSpace(ReminderDateDisplayList);
                }
                catch (Exception ex) when (ex.GetType().FullName == "Foundation.MonoTouchException")
                {
                    //nop
                }

                return true;
            }
        }

        if (reminderDateStock == null)
        {
            return false;
        }

        IsBusy = true;
        await Task.Delay(reminderDateStock.Count * DISPLAY_ADJUST);
        CreatePrintItemList(reminderDateStock, SeparateType.Remind);
        IsBusy = false;

        return true;
    }

    /// <summary>
    ///  指定回数ぶんの一覧に表示するプリントの一覧初期化処理、イベント通知情報更新
    /// </summary>
    public async Task InitializeViewAsync()
    {
        // Both completion flags are cleared so that the first empty next-batch call after
        // initialization pads the bottom again.
        IsMenu = false;
        isRegisterDisplayCompleted = false;
        isReminderDisplayCompleted = false;

        IsRegisterDateTabEnable = true;
        IsReminderTabEnable = true;

        IsResultView = false;
        IsNoResult = false;

        // isHidePastRemindBtn was set by InitReminderPrintItemList. With no old reminders the
        // scroll view is placed at row 0 spanning two rows; otherwise it sits at row 1 spanning
        // one.
        if (isHidePastRemindBtn == true)
        {
            IsPastRemind = false;
            ScrollViewRow = ROW_ZERO;
            ScrollViewRowSpan = ROW_TWO;
        }
        else
        {
            ScrollViewRow = ROW_ONE;
            ScrollViewRowSpan = ROW_ONE;
        }

        // IsReminderSort holds the tab recorded before leaving the list, so that tab is restored
        // here.
        if (IsReminderSort)
        {
            SelectReminderTab();
        }
        else
        {
            SelectRegisterDateTab();
        }

        if (IsDeleteView == false && currentviewType == ViewType.Default)
        {
            // Counts all stored prints before the child filter is applied: 25 prints give the
            // header "プリント一覧 25枚", and 0 prints switch on the no-item view. IsReminderSort is then
            // cleared so it does not carry over into the next initialization.
            IsNoItem = readDataRegisterDateOrder.Prints.Count <= 0 ? true : false;
            HeaderTitle = $"{PRINT_TITLE} {readDataRegisterDateOrder.Prints.Count}枚";
            IsReminderSort = false;
        }

        // アイテムのサイズを取得
        await InitPrintItemSizeAsync();
    }

    /// <summary>
    /// プリント一覧のアイテムをタップ
    /// </summary>
    public async Task<bool> PrintItemAsync(PrintLayoutItem item)
    {
        // Delete mode toggles the print's selection; in the normal list the tap opens the detail
        // screen for the print's model.
        if (IsDeleteView)
        {
            // 削除選択
            await SetDeleteAsync(item);
        }
        else
        {
            // 一覧からの呼び出し時
            await OpenPrintItemDetailViewAsync(item.Model);
        }

        return true;
    }

    /// <summary>
    ///  プリント一覧のアイテムを長押しタップ
    /// </summary>
    public async Task LongTapOpenPrintDeleteViewAsync(int id)
    {
        // Long press opens the delete modal with this print already selected. It records the
        // current tab and passes it as IsRegister, so the modal shows and locks the same tab.
        IsReminderSort = IsReminderTab ? true : false;
        DeletePrintInfo printItem = new DeletePrintInfo(this, IsRegisterDateTab, id);
        await NavigationService.NavigateToModalAsync<PrintItemsViewModel>(printItem);
    }

    /// <summary>
    /// Android9以下のパーミッションダイアログ表示完了を知らせる
    /// </summary>
    public void FinishWaitingAndroid9Permission()
    {
        // Releases the worker thread blocked in CameraRollAccessConfirmation on Android. The
        // platform side calls this once the permission dialog has been answered.
        android9PermissionWaitingEvent.Set();
    }

    /// <summary>
    ///  リマインダー未設定のデータを最後尾に移動
    /// </summary>
    private List<PrintItemModel> MoveRemindUnsetDataToEnd(List<PrintItemModel>? models)
    {
        // Prints with a reminder keep the order the service returned. Prints without one are
        // sorted by registration date and appended. For example, [A(set), B(unset), C(set)]
        // becomes [A, C] followed by B.
        List<PrintItemModel> remindSetData = models.Where(x => x.IsRemind == true).ToList();
        List<PrintItemModel> remindNotSetData = models.Where(x => x.IsRemind == false).ToList();
        if (remindNotSetData.Count() == 0)
        {
            // With no unset prints the input list itself is returned unchanged.
            return models;
        }

        remindNotSetData = _printInfoService.SortRegistrationDate(remindNotSetData);
        remindSetData.AddRange(remindNotSetData);
        return remindSetData;
    }

    /// <summary>
    /// 最後尾に空白アイテムを追加(ラベルなし)
    /// </summary>
    private void AddBottomSpace(ObservableCollection<PrintLayoutItem> layoutItems, int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            layoutItems.Add(CreateEmptyItem());
        }
    }

    /// <summary>
    /// プリント一覧の最下部に空白アイテムを追加
    /// </summary>
    private void AddPrintListBottomSpace(ObservableCollection<PrintLayoutItem> layoutItems)
    {
        // Keeps the final count odd: 7 items get two blanks (9) and 8 items get one (9).
        if (layoutItems.Count % 2 == 1)
        {
            AddBottomSpace(layoutItems, 2);
        }
        else
        {
            AddBottomSpace(layoutItems);
        }
    }

    /// <summary>
    /// リマインダーの一覧と写真の表示
    /// </summary>
    private void InitReminderPrintItemList(List<PrintItemModel>? models)
    {
        List<PrintItemModel> pastListModels = new List<PrintItemModel>();
        List<PrintItemModel> setCurrentRemindModels = new List<PrintItemModel>();

        // Prints without a reminder and reminders from the last six days stay in the current
        // reminder list. Only reminders at least six whole days in the past are set aside behind
        // the past-reminder button.
        foreach (var item in models)
        {
            if (item.IsRemind == false)
            {
                // リマインダー未設定データは通常のリマインダー一覧へ
                setCurrentRemindModels.Add(item);
                continue;
            }

            // CompareTo returns 1 only when the current time is after the reminder, so a reminder
            // set for later today stays in the current list.
            if (DateTime.Now.CompareTo(item.RemindDateTime) == CASE_PAST) // リマインダー設定日が本日より過去の場合
            {
                TimeSpan diff = DateTime.Now - item.RemindDateTime;
                if (diff.Days >= SIX_DAYS_AGO)
                {
                    // リマインダーを使った保存先へ
                    pastListModels.Add(item);
                }
                else
                {
                    // 過去一週間以内は通常のリマインダー一覧へ
                    setCurrentRemindModels.Add(item);
                }
            }
            else
            {
                // リマインダー設定日が本日以後の場合
                setCurrentRemindModels.Add(item);
            }
        }

        // The set-aside prints are only counted here, to decide whether the button is hidden. They
        // stay in reminderDateStockBackup, which ShowPastRemindAsync reads.
        isHidePastRemindBtn = pastListModels.Count == 0 ? true : false;
        reminderDateStock = setCurrentRemindModels;
        // Lays out the first batch of up to 50 current reminders straight into the display list.
        // The rest stay in reminderDateStock for paging.
        foreach (var data in CreatePrintItemListInternal(CheckNumberOfData(reminderDateStock), SeparateType.Remind))
        {
            ReminderDateDisplayList.Add(data);
        }
    }

    /// <summary>
    /// プリントアイテムのサイズを計算
    /// </summary>
    private async Task InitPrintItemSizeAsync()
    {
        // Sizes are computed once per instance, or again if ItemWidth holds the failure value.
        if (isSetSize == false || ItemWidth == SCREEN_SIZE_FAILURE)
        {
            isSetSize = true;

            // アイテムのサイズを求める処理
            var windowWidth = Application.Current!.MainPage!.Width;
            // Example for a 400-unit-wide page: item width floor(400 / 2.2) = 181, height
            // floor(181 × 1.37) = 247, thumbnail width 181 − 8 = 173 and thumbnail height 173 − 22
            // = 151.
            var adjItemWidth = (int)Math.Floor(windowWidth / WIDTH_ADJ);
            ItemWidth = adjItemWidth;
            ItemHeight = (int)Math.Floor(adjItemWidth * HEIGHT_ADJ);

            ThumbnailHeight = (adjItemWidth - THUMBNAIL_ADJ) - THUMBNAIL_DIFFERENCE;
            ThumbnailWidth = adjItemWidth - THUMBNAIL_ADJ;
        }

        IsBusy = false;
        // Waits 10 ms per registration-date layout item before clearing IsInit and showing the
        // header.
        await Task.Delay(RegisterDateDisplayList.Count * DISPLAY_ADJUST);
        IsInit = false;
        IsShowHeader = true;
    }

    /// <summary>
    /// 空白アイテムを追加
    /// </summary>
    private void InitAddPrintListBottomSpace()
    {
        // A list with 1 to 4 items is padded now and marked complete. An empty list is left as is.
        if (RegisterDateDisplayList.Count >= 1 && RegisterDateDisplayList.Count <= SPACE_ADDITION_MIN)
        {
            isRegisterDisplayCompleted = true;
            AddPrintListBottomSpace(RegisterDateDisplayList);
        }

        if (ReminderDateDisplayList.Count >= 1 && ReminderDateDisplayList.Count <= SPACE_ADDITION_MIN)
        {
            isReminderDisplayCompleted = true;
            AddPrintListBottomSpace(ReminderDateDisplayList);
        }
    }

    /// <summary>
    /// 画面表示の判定
    /// </summary>
    private void CheckSearchResultView(ViewType viewType)
    {
        // Default view keeps the title and flags set by InitializeViewAsync.
        if (viewType == ViewType.Default)
        {
            // 処理終了
            return;
        }

        // 検索結果用の画面表示
        IsResultView = true;
        IsRegisterButton = false;
        // Counts the whole search result before the child filter is applied: 12 results give "検索結果
        // 12枚", and zero results also switch on the no-result view.
        HeaderTitle = $"{PRINT_RESULT_TITLE} {searchedPrintData.Count}枚";
        if (searchedPrintData.Count == 0)
        {
            // 検索結果は０件
            IsNoResult = true;
        }
    }

    /// <summary>
    /// ディレクトリからプリントデータを取得 (デフォルト)
    /// </summary>
    private async Task<bool> SetDefaultPrintDataAsync()
    {
        // プリント情報のファイルからプリントデータを取得
        var dirPath = await _printInfoService.GetDirPathAsync();
        var files = _printInfoService.GetFileNumbers(dirPath);  // プリント情報のファイルナンバー取得
        // The files are read twice, once per sort order. The registration-date read decides
        // success, and a failure returns false before the reminder-order read.
        var registeredData = _printInfoService.SortPrintInfo(dirPath, files, PrintInfoService.SortType.Date);     // プリント情報(登録日順)
        // Stored before the success check, so even after a failure the field holds whatever model
        // the service returned.
        readDataRegisterDateOrder = registeredData.Item1;

        if (registeredData.isDeserializeSucceeded == false)
        {
            await ShowFailureDialogAsync(Const.FAILURE_PRINT_JSON_0001, Const.FAILURE_PRINT_JSON_MESSAGE);
            return false;
        }

        // The load can still succeed after the service restored a file, in which case the user is
        // told before the data is shown.
        if (registeredData.isRestoredFile == true)
        {
            await ShowRestoredFileDialogAsync();
        }

        var remindData = _printInfoService.SortPrintInfo(dirPath, files, PrintInfoService.SortType.Remind);     // プリント情報(リマインダー順)
        readDataRemindDateOrder = remindData.Item1;
        await InitializePrintDataAsync(registeredData.Item1.Prints, remindData.Item1.Prints);    // 新規データ作成処理(登録日順, リマインダー順)
        return true;
    }

    /// <summary>
    /// ローカルから再取得したプリントからプリントデータを作成する場合
    /// </summary>
    private async Task SetFoundPrintDataAsync(List<PrintItemModel>? models)
    {
        var dirPath = await _printInfoService.GetDirPathAsync();
        var files = _printInfoService.GetFileNumbers(dirPath);  // プリント情報のファイルナンバー取得
        var loadData = _printInfoService.LoadPrintInfo(dirPath, files);  // 削除対象の確認のため、表示中の情報と照合

        // An empty load means a read failure or no print files. The code then falls back to the
        // sorted reads and treats every stored print as the search set.
        if (loadData.Item1.Prints.Count == 0)
        {
            // 読み込み失敗もしくは「プリント情報」配下にファイルなしなら、登録日順・リマインダー順で読み込み処理を分ける
            var registeredData = _printInfoService.SortPrintInfo(dirPath, files, PrintInfoService.SortType.Date);     // プリント情報(登録日順)
            readDataRegisterDateOrder = registeredData.Item1;
            searchedPrintData = registeredData.Item1.Prints;

            var remindData = _printInfoService.SortPrintInfo(dirPath, files, PrintInfoService.SortType.Remind);     // プリント情報(リマインダー順)
            readDataRemindDateOrder = remindData.Item1;
            await InitializePrintDataAsync(registeredData.Item1.Prints, remindData.Item1.Prints);
        }
        else
        {
            // 読み込んだプリントから表示対象を抽出して表示用情報を作成
            List<PrintItemModel> matchData = new List<PrintItemModel>();
            // Keeps only prints from the previous set whose Id still exists in storage, using the
            // stored copy. A print deleted in the meantime is dropped, and the order follows the
            // previous set.
            foreach (var item in models)
            {
                var data = loadData.Item1.Prints.Where(x => x.Id == item.Id).FirstOrDefault();
                if (data != null)
                {
                    matchData.Add(data);
                }
            }

            PrintInfoModel registeredData = new PrintInfoModel();
            PrintInfoModel remindData = new PrintInfoModel();

            if (matchData.Count == 0)
            {
                registeredData.Prints = new List<PrintItemModel>();
                remindData.Prints = new List<PrintItemModel>();
            }
            else
            {
                // Both orders are sorted from the same matched list, and searchedPrintData is set
                // to the registration-date order.
                registeredData.Prints = _printInfoService.SortRegistrationDate(matchData);
                remindData.Prints = _printInfoService.SortReminder(matchData);
            }

            readDataRegisterDateOrder = registeredData;
            readDataRemindDateOrder = remindData;

            searchedPrintData = registeredData.Prints;
            await InitializePrintDataAsync(registeredData.Prints, remindData.Prints);
        }
    }

    /// <summary>
    /// ローカルから検索結果からのデータからプリントデータを作成する場合
    /// </summary>
    private async Task SetSearchResultPrintDataAsync(List<PrintItemModel> resultDetails)
    {
        // 検索情報
        List<PrintItemModel> registeredData = _printInfoService.SortRegistrationDate(resultDetails);
        // searchedPrintData keeps the registration-date order of the result, which FilterViewAsync
        // and the delete modal reuse later.
        searchedPrintData = registeredData;
        List<PrintItemModel> remindData = _printInfoService.SortReminder(resultDetails);

        await InitializePrintDataAsync(registeredData, remindData);
    }

    /// <summary>
    /// 削除モードでプリントデータを作成する場合
    /// </summary>
    private async Task SetPrintDataOnDeleteViewAsync(List<PrintItemModel>? models, ViewType type)
    {
        // Default mode reloads every stored print. Search mode reconciles the source's search
        // result with storage.
        if (type == ViewType.Default)
        {
            // 全件再取得して表示
            await SetDefaultPrintDataAsync();
        }
        else
        {
            // ローカルから再取得したプリントからプリントデータを作成
            await SetFoundPrintDataAsync(models);
        }
    }

    /// <summary>
    /// 削除画面を開く
    /// </summary>
    private void CheckOpenDeleteView(object? navigationData)
    {
        if (navigationData is DeletePrintInfo)
        {
            DeletePrintInfo printItem = (DeletePrintInfo)navigationData;
            // Kept so that DeletePrintAsync can reinitialize the source list after deleting.
            transitionSource = printItem.TransitionSource; // 遷移先で再度取得しないように、遷移先から参照されるプロパティに情報を格納する
            InitDeleteView(printItem.IsRegister);

            // Id is present only for the long-press route; the menu route opens with nothing
            // selected.
            if (printItem.Id != null)
            {
                SetCheckMarkAsync((int)printItem.Id);
            }

            // Padding is added after the check mark is set, for lists short enough not to page.
            InitAddPrintListBottomSpace();
        }
    }

    /// <summary>
    /// 削除画面のタブを初期化
    /// </summary>
    private void InitDeleteView(bool register)
    {
        // In delete mode only the tab the user came from stays enabled, so selections remain on
        // one list.
        if (register)
        {
            IsRegisterDateTab = true;
            IsRegisterDateTabEnable = true;
            IsReminderTab = false;
            IsReminderTabEnable = false;
        }
        else
        {
            IsReminderTab = true;
            IsReminderTabEnable = true;
            IsRegisterDateTab = false;
            IsRegisterDateTabEnable = false;
        }
    }

    /// <summary>
    /// よく使うタグの初期化を行う
    /// </summary>
    private async Task InitDefaultTagMaster()
    {
        // Runs only while the first-read flag is still set.
        if (SettingsService.IsFirstReadPrintTagMaster == false)
        {
            // 未初期化ではない場合、処理終了
            return;
        }

        var tagMasterService = ViewModelLocator.Resolve<ITagMasterService>();

        var dirPath = await tagMasterService.GetDirPathAsync();
        // When the directory lookup or the load fails, a dialog is shown and the code still falls
        // through to write the defaults.
        if (string.IsNullOrEmpty(dirPath))
        {
            // ファイルパスの取得失敗
            await ShowFailureDialogAsync(Const.FAILURE_PRINT_DIRECTORY_0000, Const.FAILURE_UPDATE_TAG_MESSAGE);
        }
        else
        {
            var files = tagMasterService.GetFileNumbers(dirPath);  // よく使うタグのファイルナンバー取得
            var loadData = tagMasterService.LoadTagInfo(dirPath, files);
            if (loadData.isDeserializeSucceeded == false)
            {
                await ShowFailureDialogAsync(Const.FAILURE_PRINT_JSON_0001, Const.FAILURE_UPDATE_TAG_MESSAGE);
            }
            else
            {
                // Existing tags end the method without clearing the flag, so this check runs again
                // on the next initialization.
                if (loadData.Item1.Tags.Count > 0)
                {
                    return;
                }
            }
        }

        // よく使うタグの初期値を作成
        var newTagMasterModel = new TagMasterModel();
        newTagMasterModel.Tags = new List<TagModel>();

        // Each default tag gets the same Id constant. The flag is cleared only after the save has
        // been awaited.
        foreach (var tag in INITIALIZE_TAG_LIST)
        {
            var tagModel = new TagModel();
            tagModel.Id = Const.ADD_PRINT_TAG_ID;
            tagModel.Text = tag;
            newTagMasterModel.Tags.Add(tagModel);
        }

        await tagMasterService.SaveTagMasterData(newTagMasterModel, dirPath);
        SettingsService.IsFirstReadPrintTagMaster = false;
    }

    /// <summary>
    /// レイアウトを作成する
    /// </summary>
    private void CreatePrintItemList(List<PrintItemModel>? models, SeparateType type)
    {
        // Takes the next batch of up to 50 from the given stock, removing it, and appends the
        // resulting layout items, including any blank padding, to the matching display list.
        ObservableCollection<PrintLayoutItem> items = CreatePrintItemListInternal(CheckNumberOfData(models), type);

        if (type == SeparateType.Register)
        {
            foreach (var data in items)
            {
                RegisterDateDisplayList.Add(data);
            }
        }
        else if (type == SeparateType.Remind)
        {
            foreach (var data in items)
            {
                ReminderDateDisplayList.Add(data);
            }
        }
    }

    /// <summary>
    /// リストに表示する件数を取得
    /// </summary>
    private List<PrintLayoutItem> CheckNumberOfData(List<PrintItemModel>? prints)
    {
        // Mutates the caller's list: 120 prints return 50 and leave 70, then 50 and 20, then 20
        // and 0.
        List<PrintItemModel> models = new List<PrintItemModel>();

        // 一度に50件以上データを獲得するかチェック
        if (prints.Count >= ACQUISITION_NUMBER)
        {
            // 50件以上獲得する場合は50件リストに加える
            models = prints.Select(x => x).Take(ACQUISITION_NUMBER).ToList();

            // 50件取得済みリストを削除する
            prints.RemoveRange(0, ACQUISITION_NUMBER);
        }
        else
        {
            // 50件以下獲得する場合は要素数だけリストに加える
            models = prints.Select(x => x).Take(prints.Count).ToList();

            // 要素数取得分を削除する
            prints.RemoveRange(0, prints.Count);
        }

        // Iconの表示処理を行う
        List<PrintLayoutItem> printLayoutItems = new List<PrintLayoutItem>();

        // Each print becomes a layout item that refers back to this view model and the photo
        // directory for its thumbnail.
        foreach (var print in models)
        {
            // 写真追加処理
            printLayoutItems.Add(new PrintLayoutItem(print, this, photoDirPath, true));
        }

        return printLayoutItems;
    }

    /// <summary>
    /// レイアウトを作成する
    /// </summary>
    private ObservableCollection<PrintLayoutItem> CreatePrintItemListInternal(List<PrintLayoutItem> items, SeparateType type)
    {
        // セパレーターラベル挿入処理
        List<PrintLayoutItem> tmp_item = SetSeparateLabel(items, type);

        // 空欄を挿入して返却する
        return InsertLineBreak(tmp_item, type).ToObservableCollection();
    }

    /// <summary>
    /// 改行処理
    /// </summary>
    private List<PrintLayoutItem> InsertLineBreak(List<PrintLayoutItem> items, SeparateType type)
    {
        // The parity stored in registerLineBreakNum or remindLineBreakNum carries the column state
        // over from the previous batch. With value 1, a label at an odd input index would fall in
        // the right-hand column.
        int breakNum = 0;
        if (type == SeparateType.Register)
        {
            breakNum = registerLineBreakNum;
        }
        else if (type == SeparateType.Remind)
        {
            breakNum = remindLineBreakNum;
        }

        List<PrintLayoutItem> printLayoutItems = new List<PrintLayoutItem>();
        for (var i = 0; i < items.Count; i++)
        {
            // The first item of a batch is never padded, even when it is a label. Later labels get
            // a blank before them when their index parity equals breakNum.
            if (i != 0 && items[i].IsSeparateLabel)
            {
                if ((i % 2) == breakNum)
                {
                    var layoutItem = CreateEmptyItem();
                    printLayoutItems.Add(layoutItem);

                    // Inserting a blank shifts every later item by one place, so the parity that
                    // needs padding flips. Example with breakNum 1: a label at index 3 gets a
                    // blank and lands at output position 4; a later label at index 6 then lands at
                    // 7, and since 6 % 2 is now breakNum 0 it is padded too.
                    if (breakNum == 1)
                    {
                        breakNum = 0;
                    }
                    else
                    {
                        breakNum = 1;
                    }
                }
            }

            printLayoutItems.Add(items[i]);
        }

        // An odd output count means the next batch starts in the right-hand column, so the next
        // batch pads labels at even indices (value 0). An even or empty output restores value 1.
        if (printLayoutItems.Count % 2 == 1)  // 個数が奇数の場合
        {
            if (type == SeparateType.Register)
            {
                registerLineBreakNum = 0; // 次の改行を行わない
            }
            else if (type == SeparateType.Remind)
            {
                remindLineBreakNum = 0; // 次の改行を行わない
            }
        }
        else // 偶数もしくは0件の場合
        {
            if (type == SeparateType.Register)
            {
                registerLineBreakNum = 1; // 次の改行は行う
            }
            else if (type == SeparateType.Remind)
            {
                remindLineBreakNum = 1; // 次の改行は行う
            }
        }

        return printLayoutItems;
    }

    /// <summary>
    /// Blank padding item: an empty model with no view model and IsShow false, so it takes up a
    /// grid cell without being visible.
    /// </summary>
    private PrintLayoutItem CreateEmptyItem()
    {
        return new PrintLayoutItem(new PrintItemModel(), null, photoDirPath, true)
        {
            IsShow = false,
        };
    }

    /// <summary>
    /// セパレーターのラベルを作成
    /// </summary>
    private List<PrintLayoutItem> SetSeparateLabel(List<PrintLayoutItem> items, SeparateType type)
    {
        // Each item gets its label, but only the first item with a label not yet in the list for
        // that order is marked IsSeparateLabel. The label lists persist across batches until a
        // rebuild clears them.
        if (items.Count == 0)
        {
            return items;
        }

        foreach (var item in items)
        {
            if (type == SeparateType.Register)
            {
                separateLabel = item.RegisterDateLabel;
                item.SeparateLabel = separateLabel;

                if (separateRegisterLabelList.Contains(separateLabel) == false)
                {
                    // 登録日でSeparateラベル未使用の場合
                    separateRegisterLabelList.Add(item.RegisterDateLabel);
                    item.IsSeparateLabel = true;
                }
            }
            else if (type == SeparateType.Remind)
            {
                // リマインダー順対象データの場合
                // 未設定の場合
                if (item.Model.IsRemind == false)
                {
                    // Prints without a reminder share the 未設定 section and are never marked past.
                    separateLabel = NOTSET;
                    item.SeparateLabel = separateLabel;

                    item.IsPast = false;
                }
                else
                {
                    // リマインダー日時と現在日時を比較してラベルを決定
                    switch (DateTime.Now.CompareTo(DateTime.Parse(item.RemindDate)))
                    {
                        // The current time earlier than the parsed reminder gives 明日以降. An exact
                        // match gives 過去一週間 and is marked past.
                        case CASE_AFTER_TOMORROW:
                            separateLabel = AFTER_TOMORROW;
                            item.IsPast = false;
                            break;

                        case CASE_TODAY:
                            separateLabel = LAST_WEEK;
                            item.IsPast = true;
                            break;

                        case CASE_PAST:
                            // For past reminders the whole-day difference picks the section: 3
                            // days ago gives 過去一週間, and 8 days ago gives 過去.
                            TimeSpan diff = DateTime.Now - DateTime.Parse(item.RemindDate);

                            item.IsPast = true;
                            if (diff.Days >= SIX_DAYS_AGO)
                            {
                                separateLabel = PAST;
                            }
                            else
                            {
                                separateLabel = LAST_WEEK;
                            }

                            break;
                    }

                    item.SeparateLabel = separateLabel;
                }

                // Runs for both reminder and no-reminder prints, so 未設定 is marked once as well.
                if (separateReminderLabelList.Contains(separateLabel) == false)
                {
                    // リマインダーでSeparateラベル未使用の場合
                    separateReminderLabelList.Add(separateLabel);
                    item.IsSeparateLabel = true;
                }
            }
        }

        return items;
    }

    /// <summary>
    /// 登録日順の一覧へ切り替える
    /// </summary>
    private void SelectRegisterDateTab()
    {
        IsReminderTab = false;
        IsRegisterDateTab = true;
    }

    /// <summary>
    /// リマインダー順の一覧へ切り替える
    /// </summary>
    private void SelectReminderTab()
    {
        IsRegisterDateTab = false;
        IsReminderTab = true;
    }

    /// <summary>
    /// リマインダを使った保存先情報を表示
    /// </summary>
    private async Task ShowPastRemindAsync()
    {
        // Shows the full reminder list, including old reminders, and hides the button.
        IsPastRemind = false;
        ScrollViewRow = ROW_ZERO;
        ScrollViewRowSpan = ROW_TWO;
        isReminderDisplayCompleted = false; // 途中でスクロールする場合はリセットしておく
        // The parity resets because the reminder display list is rebuilt from empty below.
        remindLineBreakNum = 1;

        if (pastList != null || pastList.Count > 0)
        {
            IsBusy = true;
            await Task.Delay(pastList.Count * DISPLAY_ADJUST);
            ReminderDateDisplayList = new ObservableCollection<PrintLayoutItem>();
            reminderDateStock = null;
            // After this assignment the stock and the backup are the same list, so later paging
            // removes items from the backup too.
            reminderDateStock = reminderDateStockBackup;   // 新規リマインダーデータ
            // Cleared so the rebuilt list gets its section labels again.
            separateReminderLabelList.Clear();

            CreatePrintItemList(reminderDateStock, SeparateType.Remind);
            // Any delete selection is dropped because the reminder list is rebuilt from new layout
            // items, and the footer is updated to match.
            deleteList = new List<int>();
            SwitchFooterDeleteButton();
            await Task.Delay(pastList.Count * DISPLAY_ADJUST);
            IsBusy = false;
        }

        // A short rebuilt list is padded immediately, since it will not page far enough to reach
        // the padding in CreateNextReminderPrintDataAsync.
        if (ReminderDateDisplayList.Count >= 1 && ReminderDateDisplayList.Count <= SPACE_ADDITION_MIN && isReminderDisplayCompleted == false)
        {
            isReminderDisplayCompleted = true;
            AddPrintListBottomSpace(ReminderDateDisplayList);
        }
    }

    /// <summary>
    /// Menuの内容を切り替える
    /// </summary>
    private void SwitchMenuFrame()
    {
        IsMenu = !IsMenu;
    }

    // 共通の失敗ダイアログ
    private async Task ShowFailureDialogAsync(string errorCode, string message)
    {
        // All failures on this screen show the same popup title and close button, with a message
        // built from the given error code and text.
        DialogMessage dlgMessage = new DialogMessage(
            Const.LOCATION_CLIANT,
            Const.VIEW_410100,
            errorCode,
            message);

        await AppEssentialService.DisplayAlert(
            Const.URL_ERROR_POPUP_TITLE,
            dlgMessage.Message,
            Const.POPUP_CLOSE);
    }

    /// <summary>
    /// ファイル修復完了ダイアログ
    /// </summary>
    private async Task<bool> ShowRestoredFileDialogAsync()
    {
        // Shown after a successful load that needed a file restore. The result is always true.
        await AppEssentialService.DisplayAlert(
            string.Empty,
            Const.PRINT_RESTORED_FILE,
            Const.POPUP_CLOSE);

        return true;
    }

    /// <summary>
    /// チェックボックスエラー用
    /// </summary>
    private async Task ShowFailureCheckboxAsync()
    {
        // Shown when an eleventh print would be selected for deletion.
        DialogMessage dlgMessage = new DialogMessage(Const.FAILURE_PRINT_CHECKBOX);
        await AppEssentialService.DisplayAlert(
            string.Empty,
            dlgMessage.Message,
            Const.POPUP_OK);
    }

    private async Task<bool> AccountConfirmationAsync()
    {
        // A user without an account is offered registration. Either answer returns false, so the
        // caller does not open the register screen.
        if (this.AppCacheService.IsNoAuth)
        {
            if (await this.AppEssentialService.DisplayAlert(Const.ACCOUNT_REGISTRATION_POPUP_TITLE, Const.ACCOUNT_REGISTRATION_POPUP_COMMENT, Const.POPUP_SETTINGS, Const.DONT_DO_IT_NOW, false))
            {
                this.AppCacheService.TransitionDest = TypeEnum.RegisterTransitionPage.PrintManager;
                await this.NavigationService.NavigateToAsync<FirstVerificationViewModel>();
            }

            return false;
        }

        return true;
    }

    private async Task<bool> ShowConfirmImageSaveSettingAsync()
    {
        DialogMessage dlgMessage = new DialogMessage(Const.PRINT_IMAGE_SAVE_SETTING_MESSAGE);
        // OK goes on to the camera-roll permission check. Declining turns off saving print images
        // to the camera roll.
        bool result = await AppEssentialService.DisplayAlert(Const.PRINT_IMAGE_SAVE_SETTING_TITLE, dlgMessage.Message, Const.POPUP_OK, Const.POPUP_DISAGREE, false);
        if (result == true)
        {
            // カメラロールへのアクセス確認
            await CameraRollAccessConfirmation();
        }
        else
        {
            _settingsService.IsEnablePrintSaveCameraRoll = false;
        }

        return true;
    }

    // カメラロールへのアクセス確認
    private async Task CameraRollAccessConfirmation()
    {
        // Runs on a worker thread so that the Android wait on the event does not block the UI
        // thread.
        await Task.Run(async () =>
        {
            var cameraRollService = DependencyService.Get<Services.CameraRoll.ICameraRollService>();
            if (DeviceUtils.IsIOS())
            {
                if (await cameraRollService.AccessConfirmation() == false)
                {
                    // The iOS settings prompt is posted to the main thread and not awaited, so the
                    // line that enables saving runs without waiting for the answer. A refusal
                    // later sets the setting back to false.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // アクセスが許可されていない場合は設定画面への遷移を確認する
                        DialogMessage dlgMessage = new DialogMessage(Const.WriteConfirmMessage);
                        bool result = await AppEssentialService.DisplayAlert(
                                            string.Empty,
                                            dlgMessage.Message,
                                            Const.POPUP_OK,
                                            "許可しない",
                                            false);
                        if (result == true)
                        {
                            // iOS側の設定画面へ遷移
                            cameraRollService.SendSettingService();
                        }
                        else
                        {
                            _settingsService.IsEnablePrintSaveCameraRoll = false;
                        }
                    });
                }
            }
            else if (DeviceUtils.IsAndroid())
            {
                // On Android the thread blocks until FinishWaitingAndroid9Permission signals the
                // event. After that, saving is enabled whatever was chosen in the dialog.
                if (await cameraRollService.AccessConfirmation() == false)
                {
                    // パーミッションダイアログの操作完了まで待機する
                    android9PermissionWaitingEvent.WaitOne();
                }
            }

            _settingsService.IsEnablePrintSaveCameraRoll = true;
        });
    }

    /// <summary>
    /// 削除確認ダイアログ
    /// </summary>
    private async Task<bool> ShowConfirmDeletionAsync()
    {
        // The prompt appears only on iOS or Android, and only when something is selected.
        // Confirming starts the deletion.
        if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid())
        {
            if (deleteList.Count != 0)
            {
                DialogMessage dlgMessage = new DialogMessage(Const.FAILURE_CONFIRM_DELETION_MESSAGE);
                bool result = await AppEssentialService.DisplayAlert(
                                        Const.FAILURE_CONFIRM_DELETION_TITLE,
                                        dlgMessage.Message,
                                        Const.POPUP_DELETION,
                                        Const.POPUP_REJECT,
                                        false);
                if (result == true)
                {
                    await DeletePrintAsync();
                }
            }
        }

        return true;
    }

    /// <summary>
    /// プリント情報削除
    /// </summary>
    private async Task<bool> DeletePrintAsync()
    {
        int picCount = 0;
        // Sums the photos of the selected prints for the deletion event: deleting ids 4 and 9 with
        // 2 and 3 photos gives 5.
        foreach (var item in readDataRegisterDateOrder.Prints)
        {
            if (deleteList.Find(x => x == item.Id) > 0)
            {
                picCount += item.Photos.Count;
            }
        }

        Dictionary<string, object> eventItem = new Dictionary<string, object>();
        eventItem.Add("list_print_del_num", deleteList.Count);
        eventItem.Add("list_print_del_sheets", picCount);
        eventItem.Add("list_print_del_times", "+1");

        // The event is tracked only when deletion succeeds. On failure the service's error code
        // goes into the dialog and the modal stays open.
        PrintInfoDeleteResult result = await _printInfoService.DeletePrintInfoAsync(deleteList);
        if (result.IsOk == false)
        {
            await ShowFailureDialogAsync(result.ErrorCode, Const.FAILURE_DELETE_PRINT_MESSAGE);
        }
        else
        {
            TealiumSettings.TrackEvent("event_list_del", eventItem);
            // This runs in the delete-mode instance. The source list is reinitialized before the
            // modal closes, so it already shows the reduced set.
            await transitionSource.InitializeAsync(INITIALIZATION_PARAM_DELETED);
            ClosePrintDelete();
        }

        return true;
    }

    /// <summary>
    /// プリント編集画面に遷移
    /// </summary>
    private async Task OpenPrintRegistEditViewAsync()
    {
        if (!await this.AccountConfirmationAsync())
        {
            return;
        }

        // The flag is set before the dialog is shown, so the image save question appears only
        // once, even if the user leaves it unanswered.
        if (!_settingsService.IsPrintMgmtFirstStarted)
        {
            _settingsService.IsPrintMgmtFirstStarted = true;
            await ShowConfirmImageSaveSettingAsync();
        }

        // The edit screen receives this view model so it can come back to this list.
        var printEditModel = new PrintRegistEditRequestModel
        {
            RegistState = PrintRegistEditRequestModel.RequestState.Regist,
            PrintItemViewModel = this,
        };

        // プリント編集画面へ遷移(戻り先を指定)
        await NavigationService.NavigateToModalAsync<PrintRegistEditViewModel>(printEditModel);
    }

    /// <summary>
    /// プリント優先度を切り替え
    /// </summary>
    private async Task<bool> SwitchPriorityAsync(PrintLayoutItem item)
    {
        // In delete mode a priority tap does nothing and returns at once.
        if (IsDeleteView)
        {
            // 削除画面では処理を行わない
            return true;
        }

        IsBusy = true;
        var registerPriority = item.Priority;         // 登録日順プリント一覧用優先度
        var registerPriorityValue = item.Model.Priority;

        // The old icon and value are read before toggling. Every copy of the print is set from
        // those old values, so all copies end in the same new state.
        if (!isSwitchingPriority)
        {
            isSwitchingPriority = true;

            // 優先度の状態を切り替え
            item.Priority = SwitchPriorityImage(registerPriority);
            item.Model.Priority = SwitchPriorityValue(registerPriorityValue);

            // The same print also appears on the other tab and in the waiting stock, so those
            // copies are switched as well. Which copy triggers the on/off analytics event depends
            // on the active tab.
            if (IsRegisterDateTab)
            {
                // リマインダー順プリント一覧の優先度も切り替え
                var reminderDateData = ReminderDateDisplayList.Where(x => x.Model.Id == item.Model.Id).FirstOrDefault();
                if (reminderDateData != null)
                {
                    reminderDateData.Priority = SwitchPriorityImage(registerPriority);
                    reminderDateData.Model.Priority = SwitchPriorityValue(registerPriorityValue);
                }

                var remindStockData = reminderDateStock.Where(x => x.Id == item.Model.Id).FirstOrDefault();
                if (remindStockData != null)
                {
                    remindStockData.Priority = SwitchPriorityValue(registerPriorityValue);
                }

                // The backup is updated as well, so the priority survives a rebuild by
                // ShowPastRemindAsync.
                var dataBackup = reminderDateStockBackup.Where(x => x.Id == item.Model.Id).FirstOrDefault();

                if (dataBackup != null)
                {
                    dataBackup.Priority = SwitchPriorityValue(registerPriorityValue);

                    if (dataBackup.Priority == 0)
                    {
                        TealiumSettings.TrackEvent("event_list_important_button_off");
                    }
                    else
                    {
                        TealiumSettings.TrackEvent("event_list_important_button_on");
                    }
                }
            }
            else
            {
                // 登録日順プリント一覧の優先度も切り替え
                var registerDateData = RegisterDateDisplayList.Where(x => x.Model.Id == item.Model.Id).FirstOrDefault();
                if (registerDateData != null)
                {
                    registerDateData.Priority = SwitchPriorityImage(registerPriority);
                    registerDateData.Model.Priority = SwitchPriorityValue(registerPriorityValue);
                }

                // 表示待ちデータの優先度も切り替え
                var readData = registerDateStock.Where(x => x.Id == item.Model.Id).FirstOrDefault();
                if (readData != null)
                {
                    readData.Priority = SwitchPriorityValue(registerPriorityValue);

                    if (readData.Priority == 0)
                    {
                        TealiumSettings.TrackEvent("event_list_important_button_off");
                    }
                    else
                    {
                        TealiumSettings.TrackEvent("event_list_important_button_on");
                    }
                }
            }

            // The full registration-date model is what gets saved, so the change is written to
            // storage from there.
            foreach (var prints in readDataRegisterDateOrder.Prints)
            {
                if (item.Model.Id.Equals(prints.Id))
                {
                    prints.Priority = SwitchPriorityValue(registerPriorityValue);
                }
            }

            // 優先度を更新した情報を保存
            _printInfoService.SavePrintInfoData(readDataRegisterDateOrder, await _printInfoService.GetDirPathAsync());
        }

        // Keeps the busy state for one second after every call, including calls skipped by the
        // switching guard.
        await Task.Delay(1_000);
        IsBusy = false;
        isSwitchingPriority = false;
        return true;
    }

    private string SwitchPriorityImage(string? item)
    {
        // Any value other than the active icon, including null, becomes the active icon.
        return Const.ACTIVE_PRIORITY.Equals(item) ? Const.INACTIVE_PRIORITY : Const.ACTIVE_PRIORITY;
    }

    private int SwitchPriorityValue(int item)
    {
        // Any value other than the "on" constant becomes "on", so only "on" turns back to "off".
        return Const.PRIORITY_IMPORTANT_ON.Equals(item) ? Const.PRIORITY_IMPORTANT_OFF : Const.PRIORITY_IMPORTANT_ON;
    }

    /// <summary>
    /// 削除の候補を追加
    /// </summary>
    private async Task SetDeleteAsync(PrintLayoutItem item)
    {
        int id = item.Model.Id;
        // Toggles selection, with at most MAX_CHECK (10) prints selected: selecting an eleventh
        // shows a dialog and returns before the item or footer changes.
        if (deleteList.Contains(id))
        {
            deleteList.Remove(id);
        }
        else
        {
            if (deleteList.Count >= MAX_CHECK)
            {
                await ShowFailureCheckboxAsync();
                return;
            }

            deleteList.Add(id);
        }

        SwitchFooterDeleteButton();
        item.IsDelete = !item.IsDelete;
    }

    /// <summary>
    /// フッター削除ボタンの表示切り替え
    /// </summary>
    private void SwitchFooterDeleteButton()
    {
        // For example, three selections give "選択したプリントを削除 （3件）". With none selected the plain
        // label is shown and the button is hidden.
        DeleteLabel = deleteList.Count == 0 ? DELETE_LABEL : $"{DELETE_LABEL} （{deleteList.Count}件）";
        IsDeleteButton = deleteList.Count != 0;
    }

    private async Task OpenPrintItemDetailViewAsync(PrintItemModel model)
    {
        var requestModel = new PrintItemDetailRequestModel()
        {
            printItemModel = model,
            PrintItemViewModel = this,
            IsLocalPush = false,
        };

        // プリント詳細画面へ遷移(戻り先を指定)
        await NavigationService.NavigateToAsync<PrintItemDetailViewModel>(requestModel);
    }

    private async Task PushPrintItemDetailView(int notificationID)
    {
        // Looks up the notification's print in the full registration-date data.
        var model = readDataRegisterDateOrder?.Prints?.Find(x => x.Id == notificationID);
        if (model == null)
        {
            // 対象のプリントが見つからない時はリマインダー順に切り替え
            SelectReminderTab();

            return;
        }

        var requestModel = new PrintItemDetailRequestModel()
        {
            printItemModel = model,
            PrintItemViewModel = this,
            IsLocalPush = true,
        };

        // プリント詳細画面へ遷移(戻り先を指定)
        await NavigationService.NavigateToAsync<PrintItemDetailViewModel>(requestModel);
    }

    /// <summary>
    /// 検索画面を開く
    /// </summary>
    private async Task OpenPrintSearchViewAsync()
    {
        currentviewType = ViewType.Search;
        // Records the active tab so that InitializeViewAsync can restore it on return.
        IsReminderSort = IsReminderTab ? true : false;

        // 検索画面へ遷移
        await NavigationService.NavigateToModalAsync<PrintSearchViewModel>(this);
    }

    /// <summary>
    /// 削除画面を開く
    /// </summary>
    private async Task OpenPrintDeleteViewAsync()
    {
        IsMenu = false;
        IsReminderSort = IsReminderTab ? true : false;
        // A null id opens the delete modal with nothing selected, unlike the long-press route.
        DeletePrintInfo printItem = new DeletePrintInfo(this, IsRegisterDateTab, null);
        await NavigationService.NavigateToModalAsync<PrintItemsViewModel>(printItem);
    }

    /// <summary>
    /// チェックマークの処理
    /// </summary>
    private void SetCheckMarkAsync(int id)
    {
        // Searches only the list on the active tab. In a new delete-mode instance that is the tab
        // InitDeleteView just selected.
        PrintLayoutItem item = null;
        if (IsRegisterDateTab)
        {
            item = RegisterDateDisplayList.Where(x => x.Model.Id == id).FirstOrDefault();
        }
        else
        {
            item = ReminderDateDisplayList.Where(x => x.Model.Id == id).FirstOrDefault();
        }

        if (item != null)
        {
            AddDeleteId(item, id);
        }
    }

    /// <summary>
    /// 削除対象に追加
    /// </summary>
    private void AddDeleteId(PrintLayoutItem printLayoutItem, int id)
    {
        printLayoutItem.IsDelete = true;
        // Replaces any earlier selection, so the long-pressed print ends up as the only selection.
        deleteList = new List<int>();
        deleteList.Add(id);
        SwitchFooterDeleteButton();
    }

    /// <summary>
    /// 「よく使うタグ」画面を開く
    /// </summary>
    private async Task OpenTagEditViewAsync()
    {
        IsMenu = false;
        IsReminderSort = IsReminderTab ? true : false;

        // タグ一覧画面へ遷移
        await NavigationService.NavigateToModalAsync<PrintTagEditViewModel>(this);
    }

    private void ClosePrintDelete()
    {
        NavigationService.NavigateFromModalToPreviousPage();
    }

    /// <summary>
    /// 検索結果を解除
    /// </summary>
    private async Task<bool> CloseSearchResultAsync()
    {
        // The type is reset before reinitializing with null, so the default branch reloads all
        // prints and the child list is rebuilt.
        currentviewType = ViewType.Default;
        await InitializeAsync(null);
        return true;
    }

    /// <summary>
    /// ストアの初回投票ポップアップを表示
    /// </summary>
    /// <returns>成否フラグ</returns>
    private bool RequestReview()
    {
        if (DeviceUtils.IsIOS())
        {
            var jsonInfo = _settingsService.ReviewInfo; // アプリ設定から獲得
            if (!string.IsNullOrEmpty(jsonInfo))
            {
                var info = JsonHelper.DeserializeFromJson<IOSStoreReviewInfoModel>(jsonInfo);
                // Example of the schedule: with zero prompts so far, the first prompt needs at
                // least 10 prints. Counts 1 and 2 then need 60 days since the last prompt, and
                // from 3 on 365 days. At that point the count resets to 0 and SaveReviewInfo
                // raises it to 1.
                if (info.NumberOfTimes == 0)
                {
                    // 登録数が10枚以上で投票促進画面
                    if (readDataRegisterDateOrder.Prints.Count >= 10)
                    {
                        DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                        SaveReviewInfo(info);
                    }
                }
                else
                {
                    var diff = DateTime.Now - info.LatestDisplayTime;
                    if (info.NumberOfTimes < 3)
                    {
                        if (diff.Days >= TWO_MONTHS)
                        {
                            DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                            SaveReviewInfo(info);
                        }
                    }
                    else
                    {
                        if (diff.Days >= ONE_YEAR)
                        {
                            info.NumberOfTimes = 0;
                            DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                            SaveReviewInfo(info);
                        }
                    }
                }
            }
            else
            {
                // 表示回数を0で保存
                IOSStoreReviewInfoModel info = new IOSStoreReviewInfoModel();
                // With no stored info a fresh model is saved and no prompt is shown, so the
                // schedule starts on the next initialization.
                _settingsService.ReviewInfo = JsonHelper.SerializeToJson(info); // アプリ設定へ保存
            }
        }

        return true;
    }

    /// <summary>
    /// ストアの初回投票ポップアップを表示した場合の処理
    /// </summary>
    /// <returns>成否フラグ</returns>
    private bool SaveReviewInfo(IOSStoreReviewInfoModel info)
    {
        if (DeviceUtils.IsIOS())
        {
            // Each prompt adds one to the count and records the current time as the base for the
            // next gap.
            info.NumberOfTimes += 1;
            info.LatestDisplayTime = DateTime.Now;
            _settingsService.ReviewInfo = JsonHelper.SerializeToJson(info); // アプリ設定へ保存
        }

        return true;
    }

    /// <summary>
    /// 子供選択の切り替え
    /// </summary>
    private void UpdateChild(ChildFilterData selected)
    {
        // Finds the stored entry equal to the tapped child and flips its selection.
        var foundElement = childList.FirstOrDefault(x => x.Equals(selected));
        if (foundElement.IsSelected)
        {
            foundElement.IsSelected = false;
        }
        else
        {
            foundElement.IsSelected = true;
        }
    }

    /// <summary>
    /// 子供選択による絞り込みを行う
    /// </summary>
    private async Task FilterViewAsync()
    {
        // 取得済みプリント情報を一度クリアして、絞り込んで表示
        RegisterDateDisplayList = new ObservableCollection<PrintLayoutItem>();
        // The lists are rebuilt from data already in memory rather than from storage: the search
        // set in Search mode, otherwise the two ordered models read during initialization.
        registerDateStock = null;
        ReminderDateDisplayList = new ObservableCollection<PrintLayoutItem>();
        reminderDateStock = null;
        reminderDateStockBackup = null;

        separateRegisterLabelList = new List<string>();
        separateReminderLabelList = new List<string>();
        isRegisterDisplayCompleted = false;
        isReminderDisplayCompleted = false;
        if (currentviewType == ViewType.Search)
        {
            await SetSearchResultPrintDataAsync(searchedPrintData);
        }
        else
        {
            await InitializePrintDataAsync(readDataRegisterDateOrder.Prints, readDataRemindDateOrder.Prints);
        }

        // The active tab is saved before SelectReminderTab and restored below, so filtering does
        // not change the tab the user sees.
        bool isReminderTab = IsReminderTab;
        SelectReminderTab();
        // These values are set after the first batches have been built, so the next paged batch
        // starts with parity 1.
        registerLineBreakNum = 1;
        remindLineBreakNum = 1;

        // The button visibility follows the count of old reminders in the newly filtered data.
        if (isHidePastRemindBtn == true)
        {
            IsPastRemind = false;
            ScrollViewRow = ROW_ZERO;
            ScrollViewRowSpan = ROW_TWO;
        }
        else
        {
            IsPastRemind = true;
            ScrollViewRow = ROW_ONE;
            ScrollViewRowSpan = ROW_ONE;
        }

        if (isReminderTab)
        {
            SelectReminderTab();
        }
        else
        {
            SelectRegisterDateTab();
        }

        FilterViewOnDelete();
    }

    /// <summary>
    /// 削除の為のチェックマーク表示
    /// </summary>
    private void FilterViewOnDelete()
    {
        // 削除の為にチェックマークをつける処理
        if (IsDeleteView)
        {
            // The earlier selection is copied out before clearing, and only ids still visible on
            // the active tab are kept. For example, {3, 7} becomes {3} when the filter hides print
            // 7.
            var prevDeleteList = deleteList.ToArray(); // アレイ生成による値のコピー
            deleteList.Clear(); // 空いた時点でクリア

            foreach (var id in prevDeleteList)
            {
                PrintLayoutItem item = null;
                if (IsRegisterDateTab)
                {
                    item = RegisterDateDisplayList.FirstOrDefault(x => x.Model.Id == id);
                }
                else
                {
                    item = ReminderDateDisplayList.FirstOrDefault(x => x.Model.Id == id);
                }

                if (item != null)
                {
                    item.IsDelete = true;
                    deleteList.Add(id);
                }
            }

            SwitchFooterDeleteButton();
            InitAddPrintListBottomSpace();
        }
    }

    /// <summary>
    /// 絞り込んだ結果からイベントの計測を行う
    /// </summary>
    private void MeasureEventByFilterChild()
    {
        try
        {
            Dictionary<string, object> eventItem = new Dictionary<string, object>();
            // Records which children the list is filtered by. A failure while building or sending
            // the event is logged and never interrupts filtering.
            string filterName = helper.GetMeasureEventValueByFilterChild(childList);
            eventItem.Add("list_filter_child", filterName);
            TealiumSettings.TrackEvent("event_list_child_group", eventItem);
        }
        catch (Exception ex) // 計測失敗時は例外を記録する
        {
            DependencyService.Get<Services.Crashlytics.ICrashlyticsService>()?.RecordException(ex);
        }
    }
}
