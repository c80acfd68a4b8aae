/*
 * Drives the tag-based print search screen. InitializeAsync keeps the parent PrintSearchViewModel,
 * builds two fixed top tags (priority and untagged), then loads the print-source tags from the tag
 * master files. Tap commands toggle TagLayout.IsSelect and recompute IsEnableSearchButton, and
 * selecting the untagged top tag blocks print-tag taps through IsSelectUntag. The search command
 * turns the selections into a PrintSearchByTagRequestModel and queries the print info service. A
 * successful result goes to the parent view model, which also shows every error dialog and closes
 * the modal when tag loading fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.Services.Print;
using ParentsApp.ViewModelHelpers.PrintSearch;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels.PrintSearch;

/// <summary>
/// プリント検索（タグ）のViewModelクラス
/// </summary>
public class PrintSearchByTagViewModel : ViewModelBase
{
    /// <summary>
    /// タグマスタIF
    /// </summary>
    private readonly ITagMasterService tagMasterService;

    /// <summary>
    /// プリント情報IF
    /// </summary>
    private readonly IPrintInfoService printInfoService;

    /// <summary>
    /// VMヘルパー
    /// </summary>
    private PrintSearchByTagViewModelHelper helper;

    /// <summary>
    /// プリント検索ViewModel
    /// </summary>
    private PrintSearchViewModel printSearchViewMode;

    /// <summary>
    /// トップタグのリスト
    /// </summary>
    private ObservableCollection<TagLayout> topTags;

    /// <summary>
    /// プリント元タグのリスト
    /// </summary>
    private ObservableCollection<TagLayout> printTags;

    /// <summary>
    /// タップ可、不可切替フラグ
    /// </summary>
    private bool isTapped;

    /// <summary>
    /// タグなし選択フラグ
    /// </summary>
    private bool isSelectUntag;

    /// <summary>
    /// 検索ボタン活性・非活断フラグ
    /// </summary>
    private bool isEnableSearchButton;

    /// <summary> 重要の名称 </summary>
    private readonly string priorityTagName = "重要";

    /// <summary>
    /// 重要の押下状態の画像
    /// </summary>
    private readonly string priorityOnImage = "print_white_star.png";
    
    /// <summary>
    /// 重要の未押下状態の画像
    /// </summary>
    private readonly string priorityOffImage = "print_blue_star.png";

    /// <summary> タグなしの名称 </summary>
    private readonly string untagTagName = "タグなし";

    /// <summary>
    /// タグなしの押下状態の画像
    /// </summary>
    private readonly string untagOnImage = "icon_white_notag";
    
    /// <summary>
    /// タグなしの未押下状態の画像
    /// </summary>
    private readonly string untagOffImage = "icon_notag.png";
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PrintSearchByTagViewModel()
    {
        // Both services come from ViewModelLocator, so they must be registered there before this
        // view model is constructed.
        tagMasterService = ViewModelLocator.Resolve<ITagMasterService>();
        printInfoService = ViewModelLocator.Resolve<IPrintInfoService>();
        helper = new PrintSearchByTagViewModelHelper();
    }

    #region // Binding

    /// <summary>
    /// タップ可、不可切替フラグ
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
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// トップタグのリスト
    /// </summary>
    public ObservableCollection<TagLayout> TopTags
    {
        get
        {
            return topTags;
        }

        set
        {
            topTags = value;
            RaisePropertyChanged(() => TopTags);
        }
    }
    
    /// <summary>
    /// タグなし選択フラグ
    /// </summary>
    public bool IsSelectUntag
    {
        get
        {
            return isSelectUntag;
        }
        
        set
        {
            // Set only from SelectedTopTag; PrintTagTapCommand's canExecute reads it.
            isSelectUntag = value;
            RaisePropertyChanged(() => IsSelectUntag);
        }
    }

    /// <summary>
    /// プリント元タグのリスト
    /// </summary>
    public ObservableCollection<TagLayout> PrintTags
    {
        get
        {
            return printTags;
        }

        set
        {
            printTags = value;
            RaisePropertyChanged(() => PrintTags);
        }
    }

    /// <summary>
    /// ボタン有効フラグ
    /// <para>true: 活性、 false: 非活性</para>
    /// </summary>
    public bool IsEnableSearchButton
    {
        get
        {
            return isEnableSearchButton;
        }
        set
        {
            // Read by SearchPrintCommand's canExecute together with IsTapped.
            isEnableSearchButton = value;
            RaisePropertyChanged(() => IsEnableSearchButton);
        }
    }

    /// <summary>
    /// トップタグ押下時のコマンド
    /// </summary>
    public ICommand SelectedTopTagCommand
    {
        get
        {
            // The action sets IsTapped around the toggle, and canExecute refuses the tap while
            // IsTapped is true.
            return new Command<TagLayout>(
                item =>
                {
                    IsTapped = true;
                    SelectedTopTag(item);
                    ((Command)this.SelectedTopTagCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                canExecute: item =>
                {
                    return !IsTapped;
                });
        }
    }

    /// <summary>
    /// プリント元タグ押下時のコマンド
    /// </summary>
    public ICommand PrintTagTapCommand
    {
        get
        {
            return new Command<TagLayout>(
                item =>
                {
                    IsTapped = true;
                    SelectPrintTag(item);
                    ((Command)this.PrintTagTapCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                canExecute: item =>
                {
                    // Print-tag taps are also refused while the untagged top tag is selected,
                    // because the search then ignores print tags.
                    return !IsTapped && !IsSelectUntag;
                });
        }
    }

    /// <summary>
    /// 検索ボタン押下時のコマンド
    /// </summary>
    public ICommand SearchPrintCommand
    {
        get
        {
            // IsTapped is held true for the whole awaited search. canExecute requires IsTapped to
            // be false and IsEnableSearchButton to be true.
            return new Command(
                async () =>
                {
                    IsTapped = true;
                    await SearchPrintAsync();
                    ((Command)SearchPrintCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                canExecute: () =>
                {
                    return !IsTapped && IsEnableSearchButton;
                });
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

            // Precondition: navigationData should be the parent PrintSearchViewModel. It is kept
            // for error dialogs, closing the modal and showing results, and stays null otherwise.
            if (navigationData is PrintSearchViewModel arg)
            {
                printSearchViewMode = arg;
            }

            // トップタグ情報
            TopTags =
            [
                new TagLayout(
                    TopTagId.Priority,
                    priorityTagName,
                    priorityOnImage,
                    priorityOffImage),
                
                new TagLayout(
                    TopTagId.Untag,
                    untagTagName,
                    untagOnImage,
                    untagOffImage)
            ];
            
            // Top tags are set first, so they exist even if tag loading returns early. Exceptions
            // from either step go to HandleException.
            await this.InitializeTagItemAsync();
        }
        catch (Exception ex)
        {
            await this.HandleException(ex, true);
        }
    }

    /// <summary>
    /// プリント元タグ情報を取得して画面に反映
    /// </summary>
    private async Task InitializeTagItemAsync()
    {
        // プリント情報格納ディレクトリパスを取得
        string dirPath = await tagMasterService.GetDirPathAsync();
        // A null or empty directory path means the tag data cannot be read. The parent shows an
        // error dialog and closes the modal, and PrintTags is not filled.
        if (string.IsNullOrEmpty(dirPath))
        {
            // エラーの場合
            await printSearchViewMode.ShowErrorDialog(
                Const.PRINT_INFO_ERROR_0005, Const.FAILURE_UPDATE_TAG_MESSAGE);
            printSearchViewMode.CloseModal();
            return;
        }
        
        // プリント元タグファイルの番号リスト取得
        List<int> loadFileNumbers = tagMasterService.GetFileNumbers(dirPath);
        
        // プリント元タグファイル読み込み
        var (tagMasterModel, isSuccessLoadPrintInfo) = tagMasterService.LoadTagInfo(dirPath, loadFileNumbers);
        // On a false load flag, the same dialog-and-close path runs with its own error code.
        if (!isSuccessLoadPrintInfo)
        {
            // エラーの場合
            await printSearchViewMode.ShowErrorDialog(
                Const.PRINT_INFO_ERROR_0006, Const.FAILURE_UPDATE_TAG_MESSAGE);
            printSearchViewMode.CloseModal();
            return;
        }
        
        // 取得に成功した場合はレイアウトに反映
        printTags = [];
        // The list is filled through the backing field and announced once after all tags are
        // added. This gives one TagLayout per master tag, in master order, with no images.
        foreach (var tag in tagMasterModel.Tags)
        {
            printTags.Add(new TagLayout(tag.Id, tag.Text));
        }
        RaisePropertyChanged(() => PrintTags);
    }

    #endregion

    #region // Command

    /// <summary>
    /// トップタグ押下時の処理
    /// </summary>
    /// <param name="tag">押下したトップタグの情報</param>
    private void SelectedTopTag(TagLayout tag)
    {
        // Toggles the tapped tag, then copies the untagged tag's state into IsSelectUntag.
        // SingleOrDefault relies on InitializeAsync having added exactly one untagged top tag.
        tag.IsSelect = !tag.IsSelect;

        // 重要、タグなし間で排他制御
        IsSelectUntag = TopTags.Where(item => item.TagId == (int)TopTagId.Untag)
            .SingleOrDefault()!.IsSelect;
        
        // 検索ボタンの表示切り替え
        SwitchFooterSearchButton();
    }

    /// <summary>
    /// プリント元タグ押下時の処理
    /// </summary>
    /// <param name="tag">押下したプリント元タグの情報</param>
    private void SelectPrintTag(TagLayout tag)
    {
        tag.IsSelect = !tag.IsSelect;
        
        // 検索ボタンの表示切り替え
        SwitchFooterSearchButton();
    }
    
    /// <summary>
    /// 検索ボタンの表示切り替え
    /// </summary>
    private void SwitchFooterSearchButton()
    {
        // トップタグのいずれかでも選択していればオン
        bool isAnySelectedTopTag = TopTags.Any(item => item.IsSelect);
        // プリント元タグのいずれかでも選択していればオン
        bool isAnySelectedPrintTag = PrintTags.Any(item => item.IsSelect);
        
        // The button is enabled when at least one tag in either list is selected; for example,
        // only the priority star selected gives true. Clearing every tag disables it.
        IsEnableSearchButton = isAnySelectedTopTag || isAnySelectedPrintTag;
    }

    /// <summary>
    /// プリント検索実施処理
    /// </summary>
    private async Task SearchPrintAsync()
    {
        try
        {
            // IsBusy is set first and reset in finally, so every return path and exception clears
            // it.
            IsBusy = true;

            // 検索条件
            // プリント情報格納ディレクトリパスを取得
            string dirPath = await printInfoService.GetDirPathAsync();

            // タグなし
            bool isSelectUntag = TopTags.Where(item => item.TagId == (int)TopTagId.Untag).SingleOrDefault()!.IsSelect;
            // 重要
            bool isSelectPriority = TopTags.Where(item => item.TagId == (int)TopTagId.Priority).SingleOrDefault()!.IsSelect;
            // プリント元タグ
            List<int> searchList = [];
            
            // With the untagged filter on, selected print tags are ignored and TagIds stays empty;
            // otherwise TagIds holds the selected print-tag ids in list order. For example,
            // untagged off with tags 3 and 7 selected gives TagIds [3,7] and IsSearchTag true.
            // Untagged on gives empty TagIds and IsSearchTag still true. Priority on maps to
            // Priority 1, off to 0.
            if (!isSelectUntag)
            {
                // 「タグなし」を未選択の場合
                searchList = PrintTags
                    .Where(item => item.IsSelect)
                    .Select(item => item.TagId)
                    .ToList();
            }

            // 検索リクエストモデルを作成
            var searchPrintInfoByTagRequestModel = new PrintSearchByTagRequestModel
            {
                IsSearchTag = isSelectUntag || searchList.Count > 0,
                TagIds = searchList,
                IsSearchPriority = isSelectPriority,
                // 制約条件: IsSearchPriority = false のとき、Priority = 0
                Priority = isSelectPriority ? 1 : 0,
            };

            // プリント情報を検索
            var searchResult = await printInfoService.SearchPrintInfoByTag(
                dirPath, searchPrintInfoByTagRequestModel);

            // 失敗の場合
            if (!searchResult.IsSuccess)
            {
                // エラーダイアログを表示
                await printSearchViewMode.ShowErrorDialog(
                    searchResult.ErrorCode, Const.FAILURE_SEARCH_TAG_MESSAGE);
                // A failed search just returns after the dialog, leaving the cached tab and the
                // measurement untouched; finally still clears IsBusy.
                return;
            }

            // The tab choice is recorded in the app cache only after a successful search, before
            // the measurement event and before the results are handed to the parent.
            AppCacheService.SelectedPrintSearchTab = PrintSearchTab.TagSearch;

            // The measurement receives the same priority, untagged and tag-id values that were
            // used for the request.
            helper.MeasureEvent(isSelectPriority, isSelectUntag, searchList);
            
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

/// <summary>
/// タグレイアウト用モデル
/// </summary>
public class TagLayout : ViewModelBase
{
    bool isSelect;

    /// <summary>
    /// Top-tag constructor. It stores the TopTagId enum as its int value so TagId can be compared
    /// with (int)TopTagId, and it carries the selected and unselected image names.
    /// </summary>
    public TagLayout(TopTagId tagId, string tagName, string selectImage, string unSelectImage)
    {
        this.TagId = (int)tagId;
        this.TagName = tagName;
        this.SelectImage = selectImage;
        this.UnSelectImage = unSelectImage;
    }

    /// <summary>
    /// Print-tag constructor. Only id and name are set, so SelectImage and UnSelectImage stay null
    /// for these tags.
    /// </summary>
    public TagLayout(int tagId, string tagName)
    {
        this.TagId = tagId;
        this.TagName = tagName;
    }

    /// <summary>
    /// タグ名
    /// </summary>
    public string TagName { get; private set; }

    /// <summary>
    /// 押下状態の画像名前
    /// </summary>
    public string SelectImage { get; private set; }

    /// <summary>
    /// 未押下状態の画像名前
    /// </summary>
    public string UnSelectImage { get; private set; }

    /// <summary>
    /// タグID
    /// </summary>
    public int TagId { get; private set; }

    /// <summary>
    /// 選択済みかどうか
    /// <para>true: 選択済み、false: 未選択</para>
    /// </summary>
    public bool IsSelect
    {
        get
        {
            return isSelect;
        }
        set
        {
            isSelect = value;
            // Raising here lets bound views update when SelectedTopTag or SelectPrintTag flips the
            // flag.
            RaisePropertyChanged(() => IsSelect);
        }
    }
}
