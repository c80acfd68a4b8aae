/*
 * Backs a modal screen for editing print tags. It loads the tag master from a directory that the
 * tag master service provides, and lets the user add, rename and reorder tags in the observable
 * Tags collection. Save writes the whole list back. Taps, long taps and drag events arrive as
 * commands that share the IsTapped and IsDragging flags, so one gesture is ignored while another
 * is in progress. Adding, renaming and ending a drag set IsChangedTags, and SaveTagCommand does
 * nothing until it is set. The close, add, save and delete handlers are subscribed only in
 * InitializeAsync, and closing refreshes the opening screen before navigating back.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Effects;
using ParentsApp.Models.Print;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Print;
using ParentsApp.Validations;
using Reactive.Bindings;
using ICommand = System.Windows.Input.ICommand;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

public class PrintTagEditViewModel : ViewModelBase
{
    #region 内部変数
    private readonly ITagMasterService tagMasterService;

    /// <summary>
    /// Set around tap handling and read by the command guards and CanExecute checks, so a second
    /// gesture is dropped while one is being handled.
    /// </summary>
    private bool isTapped;
    private ValidatableObject<string> tagNameToAdd;
    private ObservableCollection<TagModel> tags;
    private bool isVisibleTagEditModal;
    private bool isChangedTags;
    private ValidatableObject<string> tagNameToEdit;
    private TagModel editTagModel;
    private TagModel draggingTagModel;
    /// <summary>
    /// True from a long tap until EndDragItem or the 3-second timer in StartDragItem clears it;
    /// most commands return early while it is set.
    /// </summary>
    private bool isDragging;
    /// <summary>
    /// Result of LoadTagMaster: Item1 is the tag master model that SaveTagAsync writes back with
    /// the current Tags, and Item2 tells whether loading succeeded.
    /// </summary>
    private (TagMasterModel, bool) data;
    /// <summary>
    /// Screen that opened this one, refreshed by CloseViewAsync; stays null when the navigation
    /// data is not a ViewModelBase.
    /// </summary>
    private ViewModelBase previousViewModel;

    /// <summary>
    /// 登録編集画面のタグ名エントリーのフォーカスを外すアクション
    /// </summary>
    public System.Action LooseFocusTagNameEntry { get; set; }

    private readonly string errorMessageSameTag = "※既に同じ名前のタグが登録されています。";
    private readonly string errorMessageOverMaxTagCount = "※追加できるタグは30個までです。";

    /// <summary>
    /// AddTagAsync refuses to add once Tags holds this many entries, so with 30 tags the next add
    /// shows errorMessageOverMaxTagCount instead.
    /// </summary>
    private readonly int maxPrintTags = 30;
    /// <summary>
    /// Maximum length handed to both length rules in AddValidations.
    /// </summary>
    private readonly int maxTagStringLength = 16;

    /// <summary>
    /// Last add-entry value that passed ValidateTagNameToAdd; a failing value is rolled back to
    /// this text.
    /// </summary>
    private string preTagNameToAdd = string.Empty;

    private string errorMessageToAddTag = string.Empty;
    /// <summary>
    /// Last edit-entry value that passed ValidateTagNameToEdit, used the same way for rollback.
    /// </summary>
    private string preTagNameToEdit = string.Empty;

    private string errorMessageToEditTag = string.Empty;
    #endregion

    #region コマンド用プロパティ
    /// <summary>
    /// 画面を閉じるコマンド
    /// </summary>
    public AsyncReactiveCommand CloseViewCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// タグを追加するコマンド
    /// </summary>
    public AsyncReactiveCommand<bool> AddTagCommand { get; } = new AsyncReactiveCommand<bool>();

    /// <summary>
    /// 削除画面に遷移するコマンド
    /// </summary>
    public AsyncReactiveCommand NavigateToPrintTagDeleteCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// タグをタップするコマンド
    /// </summary>
    public AsyncReactiveCommand TappedTagItemCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// タグを長押しタップするコマンド
    /// </summary>
    public AsyncReactiveCommand LongTappedTagItemCommand { get; } = new AsyncReactiveCommand();

    /// <summary>
    /// 保存するコマンド
    /// </summary>
    public AsyncReactiveCommand SaveTagCommand { get; } = new AsyncReactiveCommand();
    #endregion

    #region プロパティ
    /// <summary>
    /// タグタップ上げ下げ用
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
    /// ドラッグ中フラグ
    /// </summary>
    public bool IsDragging
    {
        get => isDragging;
        set
        {
            isDragging = value;
            RaisePropertyChanged(() => IsDragging);
        }
    }

    /// <summary>
    /// タグリスト
    /// </summary>
    public ObservableCollection<TagModel> Tags
    {
        get => tags;
        set
        {
            tags = value;
            RaisePropertyChanged(() => Tags);
        }
    }

    /// <summary>
    /// 追加するタグ名
    /// </summary>
    public ValidatableObject<string> TagNameToAdd
    {
        get => tagNameToAdd;
        set
        {
            tagNameToAdd = value;
            RaisePropertyChanged(() => TagNameToAdd);
        }
    }

    /// <summary>
    /// タグ編集Modal表示フラグ
    /// </summary>
    public bool IsVisibleTagEditModal
    {
        get => isVisibleTagEditModal;
        set
        {
            isVisibleTagEditModal = value;
            RaisePropertyChanged(() => IsVisibleTagEditModal);
        }
    }

    /// <summary>
    /// タグが変更されたか判定フラグ
    /// </summary>
    public bool IsChangedTags
    {
        get => isChangedTags;
        set
        {
            isChangedTags = value;
            RaisePropertyChanged(() => IsChangedTags);
        }
    }

    /// <summary>
    /// タグ追加時バリデーション
    /// </summary>
    public string ErrorMessageToAddTag
    {
        get => errorMessageToAddTag;
        set
        {
            errorMessageToAddTag = value;
            RaisePropertyChanged(() => ErrorMessageToAddTag);
        }
    }

    /// <summary>
    /// 編集用
    /// </summary>
    public ValidatableObject<string> TagNameToEdit
    {
        get => tagNameToEdit;
        set
        {
            tagNameToEdit = value;
            RaisePropertyChanged(() => TagNameToEdit);
        }
    }

    /// <summary>
    /// 編集時バリデーション
    /// </summary>
    public string ErrorMessageToEditTag
    {
        get => errorMessageToEditTag;
        set
        {
            errorMessageToEditTag = value;
            RaisePropertyChanged(() => ErrorMessageToEditTag);
        }
    }
    #endregion

    #region コマンド
    /// <summary>
    /// ドラッグリングしたタグのイベントを処理するコマンド
    /// </summary>
    public ICommand DragOverTagItemCommand
    {
        get
        {
            // A new Command is built on each read of this property; the tag being dragged over
            // trades places with the dragged tag.
            return new Command<TagModel>(item =>
            {
                SwapListItemAsync(item);
            });
        }
    }

    /// <summary>
    /// ドラッグリングを終了するコマンド
    /// </summary>
    public ICommand LeaveTagItemCommand
    {
        get
        {
            return new Command(() =>
            {
                EndDragItem();
            });
        }
    }

    /// <summary>
    /// 編集を確定するコマンド
    /// </summary>
    public ICommand EditTagCommand
    {
        get
        {
            // The parameter carries whether the OK button is enabled; CanExecute also requires no
            // tap or drag in progress and a non-empty edited name.
            return new Command<bool>(
                (_) =>
                {
                    IsTapped = true;
                    EditTagAsync();
                    ((Command)EditTagCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                (bool isEnabled) => isEnabled && !IsTapped && !IsDragging && !string.IsNullOrEmpty(TagNameToEdit?.Value));
        }
    }

    /// <summary>
    /// 編集画面を閉じるコマンド
    /// </summary>
    public ICommand CloseTagEditModalCommand
    {
        get
        {
            return new Command(() =>
            {
                CloseTagEditModal();
            }, () => !IsTapped && !IsDragging);
        }
    }

    /// <summary>
    /// タグ名入力変更時コマンド
    /// </summary>
    public ICommand TextChangeTagNameToAddCommand
    {
        get
        {
            return new Command(() =>
            {
                ValidateTagNameToAdd();
            });
        }
    }

    /// <summary>
    /// タグ名編集入力変更時コマンド
    /// </summary>
    public ICommand TextChangeTagNameToEditCommand
    {
        get
        {
            return new Command(() =>
            {
                ValidateTagNameToEdit();
            });
        }
    }
    #endregion

    /// <summary>
    /// The two validated name holders must exist before AddValidations attaches rules to them. Only
    /// the tap and long-tap handlers are subscribed here; the other async commands get their
    /// handlers in InitializeAsync.
    /// </summary>
    public PrintTagEditViewModel(ITagMasterService tagMasterService)
    {
        this.tagMasterService = tagMasterService;
        tagNameToAdd = new ValidatableObject<string>();
        tagNameToEdit = new ValidatableObject<string>();
        AddValidations();

        TappedTagItemCommand.Subscribe(async item =>
        {
            // A tap during a drag or during another tap does not open the edit modal.
            if (IsTapped || IsDragging) return;
            IsTapped = true;
            ViewTagEditModal(item as TagModel);
            IsTapped = false;
        });

        LongTappedTagItemCommand.Subscribe(async item =>
        {
            // A long tap starts a drag only when no other tap or drag is active.
            if (IsTapped || IsDragging) return;
            IsTapped = true;
            StartDragItem(item as TagModel);
            IsTapped = false;
        });
    }

    #region ページライフサイクル
    /// <summary>
    /// 初期処理
    /// </summary>
    /// <param name="navigationData">遷移元のViewModel</param>
    /// <returns></returns>
    public override async Task InitializeAsync(object navigationData)
    {
        await base.InitializeAsync(navigationData);
        // Only a ViewModelBase is kept as the return target; other navigation data is ignored.
        if (navigationData is not null)
        {
            if (navigationData is ViewModelBase viewModelBase)
            {
                previousViewModel = viewModelBase;
            }
        }
        // The tags are loaded before the command handlers are subscribed, so a command cannot act
        // on a missing list.
        await LoadTagMaster();
        InitialzeAddAsyncReactiveCommand();

        // Records the screen view with both tracking services, using the same id and name.
        TealiumSettings.TrackViewIdName("41.1.8", "print_tag_regist");
        DependencyService.Get<ICalmerexService>().ViewIdName("41.1.8", "print_tag_regist");
    }

    public async Task LoadTagMaster()
    {
        var uploadFilePath = await tagMasterService.GetDirPathAsync();
        // On an empty path, Tags becomes an empty list so bindings still have a collection, and
        // the error dialog is shown without reading any file.
        if (string.IsNullOrEmpty(uploadFilePath))
        {
            // アップロードディレクトリの取得に失敗した場合は画面を閉じる
            Tags = new ObservableCollection<TagModel>();

            await ShowFailureDirectory();
            return;
        }

        // The file numbers found in the directory decide what LoadTagInfo reads; when Item2 is
        // false the list starts empty after an error dialog.
        var fileNumbers = tagMasterService.GetFileNumbers(uploadFilePath);
        data = tagMasterService.LoadTagInfo(uploadFilePath, fileNumbers);
        if (!data.Item2)
        {
            Tags = new ObservableCollection<TagModel>();

            await ShowFailureJson();
        }
        else
        {
            // The observable collection constructor copies the loaded items, so adding or removing
            // in Tags leaves data.Item1.Tags untouched until SaveTagAsync replaces it.
            Tags = new ObservableCollection<TagModel>(data.Item1.Tags);
        }
    }

    private void InitialzeAddAsyncReactiveCommand()
    {
        // Closing is ignored during a drag. An AsyncReactiveCommand stays disabled until its
        // handler's task ends, so the trailing delay swallows a quick second tap.
        CloseViewCommand.Subscribe(async _ =>
        {
            if (IsDragging) return;
            await CloseViewAsync();
            await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
        });
        AddTagCommand.Subscribe(async (isEnabled) =>
        {
            // Focus leaves the entry before the guard, so it is dropped even when the add is
            // refused.
            LooseFocusTagNameEntry?.Invoke();

            // isEnabled comes from the binding; an empty name or an active drag adds nothing.
            if (!isEnabled || IsDragging || string.IsNullOrEmpty(TagNameToAdd?.Value)) return;
            AddTagAsync();
            await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
        });
        SaveTagCommand.Subscribe(async _ =>
        {
            // With no changes, saving does nothing and the screen stays open.
            if (IsDragging || !isChangedTags) return;
            await SaveTagAsync();
            await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
        });
        NavigateToPrintTagDeleteCommand.Subscribe(async _ =>
        {
            if (IsDragging) return;
            await NavigateToPrintTagDeleteAsync();
            await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
        });
    }
    #endregion

    #region コマンド内メソッド
    /// <summary>
    /// 閉じる処理
    /// </summary>
    /// <returns></returns>
    private async Task CloseViewAsync()
    {
        // The opener is refreshed according to its type: the registration edit screen reloads its
        // tags, and the item list is reinitialized with null. Any other opener is left as is, and
        // the modal closes in every case.
        if (previousViewModel is not null)
        {
            if (previousViewModel is PrintRegistEditViewModel printRegistViewModel)
            {
                printRegistViewModel.ReloadTags();
            }
            else if (previousViewModel is PrintItemsViewModel printItemsViewModel)
            {
                await printItemsViewModel.InitializeAsync(null);
            }
        }
        await NavigationService.NavigateFromModalToPreviousPage();
    }


    /// <summary>
    /// 削除画面に遷移
    /// </summary>
    /// <returns></returns>
    private async Task NavigateToPrintTagDeleteAsync()
    {
        // 追加された30個以上のタグを削除後に削除する必要がなくせないようにするため、Errorメッセージをクリアしておく
        if (ErrorMessageToAddTag == errorMessageOverMaxTagCount)
        {
            ErrorMessageToAddTag = string.Empty;
        }

        // The delete screen gets this same Tags collection object and this view model as its
        // return target.
        var model = new TagRequestModel();
        model.PreviousViewModel = this;
        model.Tags = Tags;

        await NavigationService.NavigateToModalAsync<PrintTagDeleteViewModel>(model);
    }

    /// <summary>
    /// タグを登録
    /// </summary>
    /// <returns></returns>
    private void AddTagAsync()
    {
        // エラーメッセージを初期化
        ErrorMessageToAddTag = string.Empty;

        // 登録済のタグ数が規定値以上の場合はエラーメッセージを設定し処理を終了
        if (Tags.Count >= maxPrintTags)
        {
            ErrorMessageToAddTag = errorMessageOverMaxTagCount;
            return;
        }

        // すでに登録されているタグ名で登録しようとしている場合はエラーメッセージを設定し処理を終了
        if (ExistSameTagName(TagNameToAdd.Value))
        {
            ErrorMessageToAddTag = errorMessageSameTag;
            return;
        }

        // タグを登録
        var newTag = new TagModel();
        // Every added tag gets the same ADD_PRINT_TAG_ID, so tags added here are told apart only
        // by Text.
        newTag.Id = Const.ADD_PRINT_TAG_ID;
        newTag.Text = TagNameToAdd.Value;
        Tags.Add(newTag);
        IsChangedTags = true;

        // 入力値初期化
        TagNameToAdd.Value = string.Empty;

        // イベント処理(Tealiumトラッキング)
        TealiumSettings.TrackEvent("event_tag_add", null);
    }

    /// <summary>
    /// タグ編集Modalを表示
    /// </summary>
    /// <param name="tagModel"></param>
    private void ViewTagEditModal(TagModel tagModel)
    {
        // Remembers the tapped tag; EditTagAsync finds it again by comparing it with == against
        // each item of Tags.
        IsVisibleTagEditModal = true;
        editTagModel = tagModel;
        // The edit entry always opens empty, not prefilled with the current name.
        TagNameToEdit.Value = string.Empty;

        // タグ追加時、追加処理でエラーがあった場合はOKボタンを押すと再度エラーが表示されてしまうため再度表示される条件を削除
        // タグ編集時のエラー表示に関する条件を削除するとタグに再度ボタンを出さずにOKボタンを押すとエラーが表示されてしまうためそのままにする
        if (ErrorMessageToAddTag == errorMessageSameTag)
        {
            ErrorMessageToAddTag = string.Empty;
        }
    }

    /// <summary>
    /// タグのドラッグ＆ドロップ開始
    /// </summary>
    /// <param name="tappedTagItem"></param>
    private void StartDragItem(TagModel tappedTagItem)
    {
        // The 3-second timer clears IsDragging even if no leave event arrives, so a drag blocks
        // taps and commands for at most that long; draggingTagModel is not cleared by the timer.
        IsDragging = true;
        draggingTagModel = tappedTagItem;

        // 次に長押ししたタグのドラッグ＆ドロップ機能が無効になってしまう問題への対応のため、
        // ここで長押しフラグの強制off処理を行う為キックしておく
        Task.Run(async () =>
        {
            await Task.Delay(3000);
            IsDragging = false;
        });
    }

    /// <summary>
    /// ドラッグ中に要素を入れ替える
    /// </summary>
    /// <param name="overTagItem"></param>
    private void SwapListItemAsync(TagModel overTagItem)
    {
        // Swaps two positions through the indexer. For example, dragging the tag at index 4 over
        // index 1 puts it at 1 and the other tag at 4, and tags in between keep their places.
        // Unknown items, or hovering over the same item, leave the list unchanged.
        if (draggingTagModel is null || overTagItem is null) return;
        var from = Tags.IndexOf(draggingTagModel);
        var to = Tags.IndexOf(overTagItem);
        if (from == -1 || to == -1) return;
        if (to == from) return;

        Tags[to] = draggingTagModel;
        Tags[from] = overTagItem;
        // Hovering keeps the drag flag set after each swap.
        IsDragging = true;
    }

    /// <summary>
    /// ドラッグ＆ドロップを終了
    /// </summary>
    private void EndDragItem()
    {
        // Ending a drag marks the tags as changed even when no swap took place.
        IsDragging = false;
        draggingTagModel = null;
        IsChangedTags = true;
    }

    /// <summary>
    /// タグを編集
    /// </summary>
    private void EditTagAsync()
    {
        // すでに登録されているタグ名で登録しようとしている場合はエラーメッセージを設定し処理を終了
        if (ExistSameTagName(TagNameToEdit.Value))
        {
            ErrorMessageToEditTag = errorMessageSameTag;
            return;
        }

        // Tagsの中身をループして、編集対象だけをとりだしてtags編集する
        var newTags = new ObservableCollection<TagModel>();
        foreach (var t in Tags)
        {
            if (t == editTagModel)
            {
                var newTag = new TagModel();
                newTag.Id = editTagModel.Id;
                newTag.Text = TagNameToEdit.Value;
                newTags.Add(newTag);
                continue;
            }
            newTags.Add(t);
        }
        Tags = newTags;
        IsChangedTags = true;

        CloseTagEditModal();
    }

    /// <summary>
    /// タグ編集Modalを閉じる
    /// </summary>
    private void CloseTagEditModal()
    {
        // Clears the name and the error so the next opening starts blank; editTagModel is kept
        // until the next tap.
        IsVisibleTagEditModal = false;
        TagNameToEdit.Value = string.Empty;
        ErrorMessageToEditTag = string.Empty;
    }

    /// <summary>
    /// タグを保存
    /// </summary>
    /// <returns></returns>
    private async Task SaveTagAsync()
    {
        // タグマスタを保存
        try
        {
            // The current order of Tags becomes the saved order. An empty directory path is turned
            // into an exception so that it reaches the same failure dialog as a failed write.
            data.Item1.Tags = new List<TagModel>(Tags);
            var uploadFilePath = await tagMasterService.GetDirPathAsync();
            if (string.IsNullOrEmpty(uploadFilePath))
            {
                // アップロードディレクトリの取得に失敗した場合は画面を閉じる
                throw new Exception();
            }
            await tagMasterService.SaveTagMasterData(data.Item1, uploadFilePath);
        }
        catch (Exception ex)
        {
            _ = ex;
            // 更新に失敗した場合はエラーメッセージを表示
            await ShowFailureSave();
        }

        // 画面を閉じる
        await CloseViewAsync();
    }
    #endregion

    #region コマンド内から呼び出すメソッド
    /// <summary>
    /// 登録済のタグに重複したタグ名を持つデータがあるかどうかを判定
    /// </summary>
    /// <param name="checkTagName"></param>
    /// <returns></returns>
    private bool ExistSameTagName(string checkTagName)
    {
        // Uses exact, case-sensitive string equality on Text; true as soon as any tag matches.
        return Tags.Where(x => x.Text == checkTagName).Count() > 0;
    }

    /// <summary>
    /// バリデーションを追加
    /// </summary>
    private void AddValidations()
    {
        // タグ名16文字制限
        tagNameToAdd.Validations.Add(new CommentLengthRule<string> { MaxLength = maxTagStringLength, ValidationMessage = string.Empty });
        // タグ編集時のタグ名16文字制限
        tagNameToEdit.Validations.Add(new CommentLengthRule<string> { MaxLength = maxTagStringLength, ValidationMessage = string.Empty });
    }

    /// <summary>
    /// 追加する新しいタグ名のバリデーション
    /// </summary>
    private void ValidateTagNameToAdd()
    {
        // タグ名が入力されていてバリデーションが失敗した場合、直前の入力値を再設定する
        if (!string.IsNullOrEmpty(tagNameToAdd.Value))
        {
            if (!tagNameToAdd.Validate())
            {
                TagNameToAdd.Value = preTagNameToAdd;
            }
        }
        preTagNameToAdd = TagNameToAdd.Value;
    }
    /// <summary>
    /// 編集後の新しいタグ名のバリデーション
    /// </summary>
    private void ValidateTagNameToEdit()
    {
        // タグ名が入力されていてバリデーションが失敗した場合、直前の入力値を再設定する
        if (!string.IsNullOrEmpty(tagNameToEdit.Value))
        {
            if (!tagNameToEdit.Validate())
            {
                tagNameToEdit.Value = preTagNameToEdit;
            }
        }
        preTagNameToEdit = tagNameToEdit.Value;
    }
    #endregion

    #region ダイアログ
    /// <summary>
    /// タグマスターのアップロード先取得失敗時、ダイアログ表示
    /// </summary>
    /// <returns></returns>
    private async Task ShowFailureDirectory()
    {
        // The three dialogs share the error title and OK button and differ only in the code and
        // message passed to DialogMessage.
        var message = new DialogMessage(Const.LOCATION_CLIANT, Const.VIEW_410108, Const.FAILURE_PRINT_DIRECTORY_0000, Const.FAILURE_PRINT_DIRECTORY_MESSAGE);
        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, Const.POPUP_OK);
    }

    /// <summary>
    /// タグマスター読み込み失敗時、ダイアログ表示
    /// </summary>
    /// <returns></returns>
    private async Task ShowFailureJson()
    {
        var message = new DialogMessage(Const.LOCATION_CLIANT, Const.VIEW_410108, Const.FAILURE_PRINT_JSON_0001, Const.FAILURE_PRINT_JSON_MESSAGE);
        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, Const.POPUP_OK);
    }

    /// <summary>
    /// タグマスター登録失敗時、ダイアログ表示
    /// </summary>
    /// <returns></returns>
    private async Task ShowFailureSave()
    {
        var message = new DialogMessage(Const.LOCATION_CLIANT, Const.VIEW_410108, Const.FAILURE_UPDATE_TAG_MASTER_6101, Const.FAILURE_UPDATE_TAG_MESSAGE);
        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, Const.POPUP_OK);
    }
    #endregion
}
