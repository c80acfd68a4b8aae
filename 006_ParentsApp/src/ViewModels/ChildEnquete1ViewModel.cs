/*
 * Drives the wizard step where the user picks a child's school stage and then a grade within that
 * stage. Buttons pass a slot index as a string to TapSchoolCommand or TapGradeCommand. Each tap
 * replaces the bound selection list so that it reflects only the tapped slot, switches which grade
 * panel is visible, and writes the whole EnqueteModel as JSON into AppCacheService.ChildEnquete
 * for the next step to read. The screen moves on through the view-assigned OnNextPage callback:
 * right after picking Kousotsu, which has no grades, or after any grade tap. IsTapped blocks both
 * commands while a tap is being handled.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models;
using ParentsApp.Models.Types;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ParentsApp.ViewModels;

/// <summary>
/// 新規利用開始ウィザード２画面のView Model
/// </summary>
public class ChildEnquete1ViewModel : ViewModelBase
{
    /// <summary>
    /// ボタン設定処理中判定フラグ
    /// </summary>
    private bool isTapped = false;

    /// <summary>
    /// Panel flags for the grade lists. InitGradeVisible clears all five before TapSchoolAsync sets
    /// the one for the tapped school, so after a school tap at most one of them is true.
    /// </summary>
    private bool isNyuyoji = false;

    private bool isShougaku = false;

    private bool isChugaku = false;

    private bool isKousotsu = false;

    private bool isKoukou = false;

    /// <summary>
    /// 四月一日前後文言
    /// </summary>
    private string fiscalYearSwichComment;

    /// <summary>
    /// 年齢（表示用）
    /// </summary>
    private ObservableCollection<string> displayAgeTypeList;
    /// <summary>
    /// One bool per school slot, SCHOOL_COUNT long. It is always replaced with a new collection
    /// rather than edited in place, so the binding picks up the change through
    /// RaisePropertyChanged.
    /// </summary>
    private ObservableCollection<bool> schoolList;

    /// <summary>
    /// Per-stage grade selection lists. Each is rebuilt from _helper.InitGradeList when its school
    /// is tapped and replaced again by UpdateGradeList on each grade tap.
    /// </summary>
    private ObservableCollection<bool> gradeNyuyojiList;

    private ObservableCollection<bool> gradeShougakuList;

    private ObservableCollection<bool> gradeChugakuList;

    private ObservableCollection<bool> gradeKoukouList;

    /// <summary>
    /// Screen id and name sent to both Tealium and CALMEREX when the screen is initialized.
    /// </summary>
    private readonly string viewId = "2.2.0";
    private readonly string viewName = "regist_setting_info";

    /// <summary>
    /// _childEnquete collects the School and then the Grade. It is serialized to the cache after
    /// every tap, so the cache always holds the latest choice.
    /// </summary>
    private ChildEnquete1ViewModelHelper _helper;

    private EnqueteModel _childEnquete;

    /// <summary>
    /// Defaults to showing the back button. InitializeAsync overrides it only when it receives a
    /// ChildEnquete1ViewModelData.
    /// </summary>
    private bool isShownBackButton = true;

    private Command<string> tapSchoolCommand;

    private Command<string> tapGradeCommand;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ChildEnquete1ViewModel()
    {
        _helper = new ChildEnquete1ViewModelHelper();
        _childEnquete = new EnqueteModel();

        //定型文の初期化
        SchoolList = _helper.InitObservableCollection(_helper.SCHOOL_COUNT);
        FiscalYearSwichComment = ChildManagementUtil.GetGradeSupplements();
        // Starts with the Kousotsu panel flag set, which is the same panel state a Kousotsu tap
        // leaves behind. The other four flags start false.
        IsKousotsu = true;
        // Display names in SchoolYearType order. The next step indexes the same SchoolYearType
        // list to show the name of an infant-stage grade.
        DisplayAgeTypeList = new ObservableCollection<string>(
            SchoolYearType.GetValues().Select(x => x.Name).ToList()
            );
    }

    /// <summary>
    /// ボタン設定処理中判定フラグ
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

    public ObservableCollection<string> DisplayAgeTypeList
    {
        get => displayAgeTypeList;
        set
        {
            displayAgeTypeList = value;
            RaisePropertyChanged(() => DisplayAgeTypeList);
        }
    }

    public ObservableCollection<bool> SchoolList
    {
        get => schoolList;
        set
        {
            schoolList = value;
            RaisePropertyChanged(() => SchoolList);
        }
    }

    public ObservableCollection<bool> GradeNyuyojiList
    {
        get => gradeNyuyojiList;
        set
        {
            gradeNyuyojiList = value;
            RaisePropertyChanged(() => GradeNyuyojiList);
        }
    }

    public ObservableCollection<bool> GradeShougakuList
    {
        get => gradeShougakuList;
        set
        {
            gradeShougakuList = value;
            RaisePropertyChanged(() => GradeShougakuList);
        }
    }

    public ObservableCollection<bool> GradeChugakuList
    {
        get => gradeChugakuList;
        set
        {
            gradeChugakuList = value;
            RaisePropertyChanged(() => GradeChugakuList);
        }
    }

    public ObservableCollection<bool> GradeKoukouList
    {
        get => gradeKoukouList;
        set
        {
            gradeKoukouList = value;
            RaisePropertyChanged(() => GradeKoukouList);
        }
    }

    public bool IsShownBackButton
    {
        get => isShownBackButton;
        set
        {
            isShownBackButton = value;
            RaisePropertyChanged(() => IsShownBackButton);
        }
    }

    public bool IsNyuyoji
    {
        get => isNyuyoji;
        set
        {
            isNyuyoji = value;
            RaisePropertyChanged(() => IsNyuyoji);
        }
    }

    public bool IsShougaku
    {
        get => isShougaku;
        set
        {
            isShougaku = value;
            RaisePropertyChanged(() => IsShougaku);
        }
    }

    public bool IsChugaku
    {
        get => isChugaku;
        set
        {
            isChugaku = value;
            RaisePropertyChanged(() => IsChugaku);
        }
    }

    public bool IsKoukou
    {
        get => isKoukou;
        set
        {
            isKoukou = value;
            RaisePropertyChanged(() => IsKoukou);
        }
    }

    public bool IsKousotsu
    {
        get => isKousotsu;
        set
        {
            isKousotsu = value;
            RaisePropertyChanged(() => IsKousotsu);
        }
    }

    /// <summary>
    /// 四月一日前後文言
    /// </summary>
    public string FiscalYearSwichComment
    {
        get => fiscalYearSwichComment;
        set
        {
            fiscalYearSwichComment = value;
            RaisePropertyChanged(() => FiscalYearSwichComment);
        }
    }

    /// <summary>
    /// 次画面へ進む必要があるとき実行
    /// </summary>
    public new Func<Task> OnNextPage { get; set; }

    /// <summary>
    /// 学校選択ボタン押下
    /// </summary>
    public ICommand TapSchoolCommand
    {
        get
        {
            // The command is built once and cached by ??=. CanExecute is !IsTapped, and
            // ChangeCanExecute is called after each toggle so bound buttons disable during the tap
            // and enable again after it.
            return tapSchoolCommand ??= new Command<string>(async (string model) =>
            {
                IsTapped = true;
                ((Command)TapSchoolCommand).ChangeCanExecute();
                await TapSchoolAsync(model);
                IsTapped = false;
                ((Command)TapSchoolCommand).ChangeCanExecute();
            }, (model) => !IsTapped);
        }
    }

    /// <summary>
    /// 学年選択ボタン押下
    /// </summary>
    public ICommand TapGradeCommand
    {
        get
        {
            // The grade is recorded synchronously and then the step always advances. A grade tap
            // therefore both selects and navigates.
            return tapGradeCommand ??= new Command<string>(async (string model) =>
            {
                IsTapped = true;
                ((Command)TapGradeCommand).ChangeCanExecute();
                TapGrade(model);
                // When no callback is set, the null-conditional falls back to Task.CompletedTask,
                // so the await finishes at once instead of throwing.
                await (OnNextPage?.Invoke() ?? Task.CompletedTask);
                IsTapped = false;
                ((Command)TapGradeCommand).ChangeCanExecute();
            }, (model) => !IsTapped);
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            await base.InitializeAsync(navigationData);

            // The navigation argument is checked in two independent ways: as
            // ChildEnquete1ViewModelData for the back button, and as a bool for the reminder flag.
            if (navigationData is ChildEnquete1ViewModelData viewModelData)
            {
                IsShownBackButton = viewModelData.IsShownBackButton;
            }

            //パスワードリマインダから
            if (navigationData is bool enqueteFlg && enqueteFlg)
            {
                // Only a bool argument of true sets the password-reminder flag. Any other
                // argument, including ChildEnquete1ViewModelData or null, resets it to false, so a
                // value left from an earlier visit does not carry over.
                AppCacheService.IsNavigateFromPasswordRemind = true;
            }
            else
            {
                AppCacheService.IsNavigateFromPasswordRemind = false;
            }

            // Both screen-view tracking calls run only when everything before them succeeded. Any
            // exception skips them and goes to HandleException(e, true).
            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }
        catch (Exception e)
        {
            await HandleException(e, true);
        }
    }

    /// <summary>
    /// 登録画面 - 学校タップ処理
    /// </summary>
    private async Task TapSchoolAsync(string num)
    {
        // num is the CommandParameter, for example "2". int.Parse and Enum.ToObject do not check
        // the range, so the number must match both a School value and a SchoolList slot.
        int index = int.Parse(num);
        School school = (School)Enum.ToObject(typeof(School), index);
        SchoolList = UpdateSchoolList(index);
        InitGradeVisible();
        // The supplement text is fetched again on every school tap rather than only once in the
        // constructor.
        FiscalYearSwichComment = ChildManagementUtil.GetGradeSupplements();

        switch (school)
        {
            case School.Nyuyoji:
                IsNyuyoji = true;
                GradeNyuyojiList = _helper.InitGradeList(index);
                break;
            case School.Shougaku:
                IsShougaku = true;
                GradeShougakuList = _helper.InitGradeList(index);
                break;
            case School.Chugaku:
                IsChugaku = true;
                GradeChugakuList = _helper.InitGradeList(index);
                break;
            case School.Koukou:
                IsKoukou = true;
                GradeKoukouList = _helper.InitGradeList(index);
                break;
            case School.Kousotsu:
                IsKousotsu = true;
                break;
        }

        _childEnquete.School = school;
        AppCacheService.ChildEnquete = JsonConvert.SerializeObject(_childEnquete);

        // Kousotsu has no grade list to choose from, so the step advances as soon as the school is
        // stored.
        if (school == School.Kousotsu)
        {
            await (OnNextPage?.Invoke() ?? Task.CompletedTask);
        }
    }

    /// <summary>
    /// 表示初期化
    /// </summary>
    private void InitGradeVisible()
    {
        IsNyuyoji = false;
        IsShougaku = false;
        IsChugaku = false;
        IsKoukou = false;
        IsKousotsu = false;
    }

    /// <summary>
    /// 選択学校一覧の更新
    /// </summary>
    private ObservableCollection<bool> UpdateSchoolList(int index)
    {
        // A fresh list is used on every call, so an earlier selection is never carried over; only
        // the tapped slot is flipped.
        var list = _helper.InitObservableCollection(_helper.SCHOOL_COUNT);
        list[index] = !list[index];
        return list;
    }

    /// <summary>
    /// 登録画面 - 学年タップ処理
    /// </summary>
    private void TapGrade(string num)
    {
        int index = int.Parse(num);

        // The switch uses the school already stored by TapSchoolAsync. Kousotsu has no case, so
        // its index goes unchanged into Grade.
        switch (_childEnquete.School)
        {
            case School.Nyuyoji:
                GradeNyuyojiList = UpdateGradeList(index);
                // The offset is added after the list is updated. The list slot therefore uses the
                // raw index, while the stored Grade is shifted: tapping "0" under Nyuyoji stores
                // Grade NYUYOJI_INDEX_OFFSET, but "0" under Shougaku stores Grade 0.
                index += _helper.NYUYOJI_INDEX_OFFSET;
                break;
            case School.Shougaku:
                GradeShougakuList = UpdateGradeList(index);
                break;
            case School.Chugaku:
                GradeChugakuList = UpdateGradeList(index);
                break;
            case School.Koukou:
                GradeKoukouList = UpdateGradeList(index);
                break;
        }

        _childEnquete.Grade = (Grade)Enum.ToObject(typeof(Grade), index);
        AppCacheService.ChildEnquete = JsonConvert.SerializeObject(_childEnquete);
    }

    /// <summary>
    /// 選択学年一覧の更新
    /// </summary>
    private ObservableCollection<bool> UpdateGradeList(int index)
    {
        // The grade list is built from the stored school's numeric value, the same argument
        // TapSchoolAsync passes to InitGradeList.
        var list = _helper.InitGradeList((int)_childEnquete.School);
        list[index] = !list[index];
        return list;
    }
}

/// <summary>
/// Navigation argument that InitializeAsync reads to set back-button visibility.
/// </summary>
public class ChildEnquete1ViewModelData
{
    public bool IsShownBackButton { get; set; }
}
