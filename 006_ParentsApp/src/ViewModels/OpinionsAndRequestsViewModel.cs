/*
 * Collects a feedback category, chosen by one of three radio buttons, and free-text contents,
 * validates them and opens the confirmation screen with itself as navigation data.
 * SelectRadioButton keeps RadioButtons, CategoryNum and Category.Value in step: the chosen index
 * marks one button as true, becomes CategoryNum and picks the category text. Contents and Category
 * are ValidatableObject instances whose rules come from the helper. Typing re-validates Contents,
 * and NavigateToConfirmOpinionsAndRequestsAsync runs the helper's full validation before moving
 * on. The confirmation view model then reads Category, Contents and CategoryNum from this
 * instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Services.Calmerex;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels;
public class OpinionsAndRequestsViewModel : ViewModelBase
{
    private bool isValid;
    private bool isTapped;
    private ValidatableObject<string> contents;
    /// <summary>
    /// Holds the same object as contents, because the Contents setter assigns both fields.
    /// </summary>
    private ValidatableObject<string> contentsForLengthCheck;
    private ValidatableObject<string> category;
    private int categoryNum;
    private bool isRadioButtonInvalid;
    private int reasonForSelection;
    private OpinionsAndRequestsViewModelHelper helper;
    private readonly string viewId = "16.1.11";
    private readonly string viewName = "requests";

    /// <summary>
    /// One entry per category. Each position matches a radio-button number and a case in
    /// SelectRadioButton.
    /// </summary>
    private ObservableCollection<bool> radioButtons = new()
    {
        false,
        false,
        false,
    };

    public OpinionsAndRequestsViewModel()
    {
        Contents = new ValidatableObject<string>();
        Category = new ValidatableObject<string>();
        helper = new OpinionsAndRequestsViewModelHelper();
        // Rules are attached only here. InitializeAsync clears values but not rules, so the same
        // rules apply on every visit.
        helper.AddValidations(Category, Contents);
    }

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public bool IsValid
    {
        get => isValid;
        set
        {
            isValid = value;
            RaisePropertyChanged(() => IsValid);
        }
    }

    public int CategoryNum
    {
        get => categoryNum;
        set
        {
            categoryNum = value;
            RaisePropertyChanged(() => CategoryNum);
        }
    }

    public ValidatableObject<string> Contents
    {
        get => contents;
        set
        {
            contents = value;
            // Because this is the same instance, ContentsForLengthCheck always reflects the
            // current text, though only a Contents change notification is raised here.
            contentsForLengthCheck = value;
            RaisePropertyChanged(() => Contents);
        }
    }

    public ValidatableObject<string> Category
    {
        get => category;
        set
        {
            category = value;
            RaisePropertyChanged(() => Category);
        }
    }

    public ValidatableObject<string> ContentsForLengthCheck
    {
        get => contentsForLengthCheck;
        set
        {
            contentsForLengthCheck = value;
            RaisePropertyChanged(() => ContentsForLengthCheck);
        }
    }

    public bool IsRadioButtonInvalid
    {
        get => isRadioButtonInvalid;
        set
        {
            isRadioButtonInvalid = value;
            RaisePropertyChanged(() => IsRadioButtonInvalid);
        }
    }

    // ラジオボタンの選択状態
    public ObservableCollection<bool> RadioButtons
    {
        get => radioButtons;
        set
        {
            radioButtons = value;
            RaisePropertyChanged(() => RadioButtons);
        }
    }

    /// <summary>
    /// The string parameter is the radio-button number, which SelectRadioButton parses to an index.
    /// </summary>
    public ICommand SelectRadioButtonCommand => new Command<string>((number) =>
    {
        IsTapped = true;
        SelectRadioButton(number);
        ((Command)SelectRadioButtonCommand).ChangeCanExecute();
        IsTapped = false;
    }, (num) => !IsTapped);

    public ICommand BackPageCommand => new Command(() =>
    {
        IsTapped = true;
        BackPage();
        ((Command)BackPageCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public ICommand NavigateToContactPageCommand => new Command(async () =>
    {
        IsTapped = true;
        await NavigateToContactPageAsync();
        ((Command)NavigateToContactPageCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public ICommand NavigateToQuestionPageCommand => new Command(async () =>
    {
        IsTapped = true;
        await NavigateToQuestionPageAsync();
        ((Command)NavigateToQuestionPageCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public ICommand ValidateCommentTextChangeCommand => new Command(() =>
    {
        IsTapped = true;
        // Empty text is not validated on change, so clearing the field produces no new message
        // from this command.
        if (!string.IsNullOrEmpty(Contents.Value))
        {
            // ご意見・ご要望欄はvalidationの前に絵文字ルール内のメッセージを消去する
            helper.RemoveEmojiRule(Contents);
            // The emoji rule is taken out of the rule list for this run only and added back right
            // after, so it stays in place for later validations.
            Contents.Validate();
            helper.AddEmojiRule(Contents);
        }
        ((Command)ValidateCommentTextChangeCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public override async Task InitializeAsync(object navigationData)
    {
        await base.InitializeAsync(navigationData);
        // 画面を開いた時の種類欄内容と理由欄初期化
        Contents.Value = string.Empty;
        Category.Value = string.Empty;
        TealiumSettings.TrackViewIdName(viewId, viewName);
        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
    }

    /// <summary>
    /// 問い合わせ確認画面へ遷移
    /// </summary>
    public async Task NavigateToConfirmOpinionsAndRequestsAsync()
    {
        // If validation fails, the method returns here without navigating.
        IsValid = helper.Validate(Category, Contents);
        if (!IsValid)
        {
            return;
        }
        // Passing this instance lets the confirmation screen read Category, Contents and
        // CategoryNum, which its InitializeAsync requires on first use.
        await NavigationService.NavigateToAsync<OpinionsAndRequestsConfirmViewModel>(this);
    }

    /// <summary>
    /// お問い合わせ窓口のページへ移動
    /// </summary>
    /// <returns></returns>
    public async Task NavigateToContactPageAsync()
    {
        var contentUrl = Const.OPINIONS_AND_REQUESTS_CONTACT_URL;
        var requestModelWeb = new WebViewRequestModel() { ContentUrl = contentUrl };
        await AppEssentialService.ShowWebViewAsync(requestModelWeb, NavigationService, false);
    }

    /// <summary>
    /// よくあるご質問のページへ移動
    /// </summary>
    /// <returns></returns>
    public async Task NavigateToQuestionPageAsync()
    {
        var contentUrl = Const.OPINIONS_AND_REQUESTS_QUESTIONS_URL;
        var requestModelWeb = new WebViewRequestModel() { ContentUrl = contentUrl };
        await AppEssentialService.ShowWebViewAsync(requestModelWeb, NavigationService, false);
    }

    /// <summary>
    /// 前の画面へ戻る
    /// </summary>
    public void BackPage()
    {
        NavigationService.NavigateToPreviousPage();
    }

    /// <summary>
    /// 理由を選択した時にラジオボタンを選択した状態にする
    /// </summary>
    /// <param name="selectedRadioButtonNumber">選択したラジオボタンの番号:文字列型</param>
    private void SelectRadioButton(string selectedRadioButtonNumber)
    {
        // ラジオボタンが複数選択されないように初期化
        RadioButtons = new ObservableCollection<bool>
        {
            false,
            false,
            false,
        };
        // 選択したラジオボタンの番号:数値型
        var index = int.Parse(selectedRadioButtonNumber);
        // The number must parse as an integer of 0, 1 or 2. Other text makes int.Parse throw, and
        // other numbers make the RadioButtons indexer below throw.
        reasonForSelection = index;
        // 選択したラジオボタンのみTrueにする
        RadioButtons[index] = true;
        // Reassigning the collection to itself runs the setter, which raises a RadioButtons change
        // notification after the element was set.
        RadioButtons = RadioButtons;

        // ConfirmPageに渡す理由のインデックス
        CategoryNum = index;
        // Example: number "1" gives RadioButtons false, true, false, sets CategoryNum to 1 and
        // sets Category.Value to the requests-to-application text. The confirmation screen then
        // sends the code "2".
        switch (index)
        {
            case 0:
                Category.Value = Const.OPINIONS_TO_APPLICATION;
                break;
            case 1:
                Category.Value = Const.REQUESTS_TO_APPLICATION;
                break;
            case 2:
                Category.Value = Const.DEFECT_REPORT;
                break;
        }
    }
}
