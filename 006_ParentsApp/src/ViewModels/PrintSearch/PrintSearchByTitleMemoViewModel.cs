/*
 * Drives the title and memo keyword search screen. The constructor subscribes three reactive
 * commands: delete a history entry and reload the list, search with a history entry, and search
 * with the typed SearchKeyword. Each handler returns at once while IsTapped is set and holds it
 * for its whole run, so overlapping taps are dropped. Both search paths go through
 * SearchPrintAsync, which splits the text into keywords, checks their count, queries the print
 * info service and hands a successful result to the parent PrintSearchViewModel. Only the typed
 * search is saved to history.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.Services.Print;
using ParentsApp.ViewModelHelpers.PrintSearch;
using ParentsApp.ViewModels.Base;
using Reactive.Bindings;

namespace ParentsApp.ViewModels.PrintSearch;

/// <summary>
/// プリント検索（タイトル・メモ）のViewModelクラス
/// </summary>
public class PrintSearchByTitleMemoViewModel : ViewModelBase
{
    /// <summary>
    /// 検索キーワード削除ボタンのコマンド
    /// </summary>
    public AsyncReactiveCommand<string> DeleteHistoryItemCommand { get; } = new AsyncReactiveCommand<string>();

    /// <summary>
    /// 検索履歴からの検索ボタンのコマンド
    /// </summary>
    public AsyncReactiveCommand<string> SeachPrintFromHistoryCommand { get; } = new AsyncReactiveCommand<string>();

    /// <summary>
    /// キーワード入力画面の検索ボタンのコマンド
    /// </summary>
    public AsyncReactiveCommand SearchPrintCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// キーティック押下時のコマンド
    /// </summary>
    public AsyncReactiveCommand CloseSoftwareKeyboardCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// プリント情報IF
    /// </summary>
    private readonly IPrintInfoService printInfoService;

    /// <summary>
    /// プリント検索ViewModel
    /// </summary>
    private PrintSearchViewModel printSearchViewMode;

    /// <summary>
    /// VMヘルパー
    /// </summary>
    private PrintSearchByTitleMemoViewModelHelper helper;

    /// <summary>
    /// キーワード検索履歴情報
    /// </summary>
    private ObservableCollection<string> searchHistories;

    /// <summary>
    /// 検索キーワード
    /// </summary>
    private string searchKeyword;

    /// <summary>
    /// キーワードエラー表示非表示フラグ
    /// </summary>
    bool isVisibleKeywordError;

    /// <summary>
    /// ボタン押下可能、不可能切替フラグ
    /// </summary>
    bool isTapped;

    /// <summary>
    /// 検索キーワードの最大数
    /// </summary>
    private readonly int maxSearchKeywordCount = 3;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PrintSearchByTitleMemoViewModel()
    {
        this.helper = new PrintSearchByTitleMemoViewModelHelper();
        // The service comes from ViewModelLocator and must be registered before construction.
        printInfoService = ViewModelLocator.Resolve<IPrintInfoService>();
        
        // Deleting removes the entry through the helper, then rebuilds SearchHistories from the
        // helper's stored list, so the view and IsVisibleSearchHistories follow.
        DeleteHistoryItemCommand.Subscribe(async item =>
        {
            if (IsTapped) return;
            IsTapped = true;

            // 検索キーワード履歴情報を削除
            this.helper.RemovePrintInfoSearchHistories(item);

            // 検索キーワード一覧を再読み込み
            SearchHistories = new ObservableCollection<string>(helper.GetPrintInfoSearchHistories());

            IsTapped = false;
        });
        
        SeachPrintFromHistoryCommand.Subscribe(async item =>
        {
            if (IsTapped) return;
            IsTapped = true;

            // History searches pass false, so the chosen entry is not added to history again.
            await this.SearchPrintAsync(item, false);

            IsTapped = false;
        });
        
        SearchPrintCommand.Subscribe(async item =>
        {
            if (IsTapped) return;
            IsTapped = true;

            // The typed search passes true. SearchPrintAsync then saves this same SearchKeyword
            // text as entered, not the split keywords.
            await this.SearchPrintAsync(this.SearchKeyword, true);

            IsTapped = false;
        });
    }

    #region // Binding

    /// <summary>
    /// ボタン押下可能、不可能切替フラグ
    /// <para>true: 不可能、false: 可能</para>
    /// </summary>
    public bool IsTapped
    {
        get
        {
            return isTapped;
        }
        set
        {
            isTapped = value;
            // Read by each command handler as a reentry guard rather than by a canExecute.
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// 検索キーワード履歴情報
    /// </summary>
    public ObservableCollection<string> SearchHistories
    {
        get
        {
            return searchHistories;
        }
        set
        {
            searchHistories = value;
            RaisePropertyChanged(() => SearchHistories);
            // IsVisibleSearchHistories is computed from this collection, so its change is raised
            // here as well.
            RaisePropertyChanged(() => IsVisibleSearchHistories);
        }
    }
    
    /// <summary>
    /// 検索キーワード
    /// </summary>
    public string SearchKeyword
    {
        get
        {
            return searchKeyword;
        }
        set
        {
            // Bound to the keyword input; SearchPrintCommand reads it at tap time.
            searchKeyword = value;
            RaisePropertyChanged(() => SearchKeyword);
        }
    }

    /// <summary>
    /// キーワードエラー表示非表示フラグ
    /// </summary>
    public bool IsVisibleKeywordError
    {
        get
        {
            return isVisibleKeywordError;
        }
        set
        {
            isVisibleKeywordError = value;
            RaisePropertyChanged(() => IsVisibleKeywordError);
        }
    }

    /// <summary>
    /// 検索キーワード履歴情報が１件以上ある場合はtrue、それ以外はfalse
    /// </summary>
    public bool IsVisibleSearchHistories
    {
        get
        {
            // A null list, before InitializeAsync sets it, is treated as having no history.
            if (SearchHistories == null) return false;
            return SearchHistories.Count > 0;
        }
    }

    #endregion

    #region // Lifecycle

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="navigationData"></param>
    /// <returns></returns>
    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            await base.InitializeAsync(navigationData);

            // Precondition: navigationData should be the parent PrintSearchViewModel, which is
            // used later for error dialogs and results; otherwise the field stays null.
            if (navigationData is PrintSearchViewModel arg)
            {
                printSearchViewMode = arg;
            }

            // 検索キーワード履歴
            SearchHistories = new ObservableCollection<string>(helper.GetPrintInfoSearchHistories());
        }
        catch (Exception ex)
        {
            await this.HandleException(ex, true);
        }
    }

    #endregion

    #region // Command

    /// <summary>
    /// プリント検索
    /// </summary>
    /// <param name="keyword">検索キーワード</param>
    /// <param name="registKeyword">検索キーワードを保存するかどうか</param>
    private async Task SearchPrintAsync(string keyword, bool registKeyword)
    {
        try
        {
            // IsBusy is cleared in finally, so the early returns for empty or too many keywords
            // also reset it.
            IsBusy = true;

            // プリント情報格納ディレクトリパスを取得
            string dirPath = await printInfoService.GetDirPathAsync();

            // 検索キーワードを分割してリストに格納
            var enableSearchKeywords = helper.SplitSearchKeyWord(keyword);

            // キーワードが入力されていない場合は、ここで処理を終了
            if (enableSearchKeywords.Count == 0) return;

            // 最大検索キーワード数を超えている場合はエラー表示
            if (enableSearchKeywords.Count > maxSearchKeywordCount)
            {
                // For example, four keywords against the limit of three turn on the keyword error
                // and skip the service call. An empty split returns earlier without any message.
                IsVisibleKeywordError = true;
                return;
            }

            // プリント情報を検索
            var searchResult = await printInfoService.SearchPrintInfoByTitleMemo(
                dirPath, enableSearchKeywords);

            // プリント情報検索に失敗した場合
            if (!searchResult.IsSuccess)
            {
                // エラーダイアログを表示
                await printSearchViewMode.ShowErrorDialog(
                    searchResult.ErrorCode, Const.FAILURE_SEARCH_TAG_MESSAGE);
                // On a failed search, history, the cached tab and the measurement are all left
                // unchanged.
                return;
            }

            // 検索キーワードを保存する場合
            if (registKeyword)
            {
                // 検索キーワードが入力されている場合はキーワード検索履歴に追加
                this.helper.AddPrintInfoSearchHistories(this.SearchKeyword);
            }

            // History is saved only after success. The tab choice is then cached and the
            // measurement event sent before the parent shows the results.
            AppCacheService.SelectedPrintSearchTab = PrintSearchTab.TitleMemoSearch;

            this.helper.MeasureEvent();

            // 「結果一覧を表示する処理」実行
            await printSearchViewMode.ReflectSearchResultAsync(searchResult);
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
        finally
        {
            IsBusy = false;
        }
    }

    #endregion
}
