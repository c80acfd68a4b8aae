/*
 * Drives the wizard step that follows the school and grade choice. It reads the enquete JSON from
 * AppCacheService.ChildEnquete, shows the school and grade as one label, and picks which
 * challenge-course slots to show for that school from a fixed table. The user then says whether
 * the child is taking the challenge and, if so, which course. Each tap rewrites the cached JSON. A
 * non-Taking answer advances at once through OnNextPage, while Taking waits for a course tap,
 * which then advances. An empty cache sends the user back through OnBackPage.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models;
using ParentsApp.Models.Types;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ParentsApp.ViewModels;

/// <summary>
/// 新規利用開始ウィザード３画面のView Model
/// </summary>
public class ChildEnquete2ViewModel : ViewModelBase
{
    /// <summary>
    /// ボタン設定処理中判定フラグ
    /// </summary>
    private bool isTapped = false;

    /// <summary>
    /// 挑戦中かどうか
    /// </summary>
    private bool isChallengeTaking = false;

    /// <summary>
    /// 学年名表示用
    /// </summary>
    private string gradeName;

    /// <summary>
    /// 四月一日前後文言
    /// </summary>
    private string fiscalYearSwichComment;

    /// <summary>
    /// 挑戦中一覧
    /// </summary>
    private ObservableCollection<bool> challengeTakingList;

    /// <summary>
    /// 挑戦コース一覧
    /// </summary>
    private ObservableCollection<bool> challengeTypeList;

    /// <summary>
    /// 挑戦コース表示非表示
    /// </summary>
    private ObservableCollection<bool> challengeTypeVisibleList;
    /// <summary>
    /// _childEnqute is loaded from the cache in InitializeAsync, and both tap handlers update it
    /// and write it back.
    /// </summary>
    private ChildEnquete2ViewModelHelper _helper;
    private EnqueteModel _childEnqute;
    private ICommand _tapChallengeTakingCommand;
    private ICommand _tapChallengeTypeCommand;
    /// <summary>
    /// Built once in the constructor and looked up by the school in InitializeAsync.
    /// </summary>
    private Dictionary<School, ObservableCollection<bool>> _challengeTypeVisibleDictionary;
    /// <summary>
    /// The screen id differs from the school/grade step, but the screen name is the same.
    /// </summary>
    private readonly string viewId = "2.2.1";
    private readonly string viewName = "regist_setting_info";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ChildEnquete2ViewModel()
    {
        _helper = new ChildEnquete2ViewModelHelper();
        ChallengeTakingList = _helper.InitObservableCollection(_helper.CHALLENGE_TAKING_COUNT);
        _challengeTypeVisibleDictionary = InitChallengeTypeVisibleDictionary();
        // The supplement text is set here and set again in InitializeAsync.
        FiscalYearSwichComment = ChildManagementUtil.GetStyleSupplements(false);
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

    /// <summary>
    /// 挑戦中ならばTrue
    /// </summary>
    public bool IsChallengeTaking
    {
        get => isChallengeTaking;
        set
        {
            isChallengeTaking = value;
            RaisePropertyChanged(() => IsChallengeTaking);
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
    /// 挑戦中一覧
    /// </summary>
    public ObservableCollection<bool> ChallengeTakingList
    {
        get => challengeTakingList;
        set
        {
            challengeTakingList = value;
            RaisePropertyChanged(() => ChallengeTakingList);
        }
    }

    /// <summary>
    /// 挑戦コース一覧
    /// </summary>
    public ObservableCollection<bool> ChallengeTypeList
    {
        get => challengeTypeList;
        set
        {
            challengeTypeList = value;
            RaisePropertyChanged(() => ChallengeTypeList);
        }
    }

    /// <summary>
    /// 挑戦コース表示非表示
    /// </summary>
    public ObservableCollection<bool> ChallengeTypeVisibleList
    {
        get => challengeTypeVisibleList;
        set
        {
            challengeTypeVisibleList = value;
            RaisePropertyChanged(() => ChallengeTypeVisibleList);
        }
    }

    public string GradeName
    {
        get => gradeName;
        set
        {
            gradeName = value;
            RaisePropertyChanged(() => GradeName);
        }
    }

    /// <summary>
    /// Assigned by the view. It is called when there is no cached enquete to work from.
    /// </summary>
    public Action OnBackPage { get; set; }

    /// <summary>
    /// 次画面へ進む必要があるとき実行
    /// </summary>
    public new Func<Task> OnNextPage { get; set; }

    /// <summary>
    /// 挑戦中一覧タップ
    /// </summary>
    public ICommand TapChallengeTakingCommand
    {
        get
        {
            // Same guard pattern as the course command: IsTapped disables the command while the
            // tap runs, and ChangeCanExecute refreshes bound buttons.
            return _tapChallengeTakingCommand ??= new Command<string>(async (string value) =>
            {
                IsTapped = true;
                ((Command)TapChallengeTakingCommand).ChangeCanExecute();
                await TapChallengeTakingAsync(value);
                IsTapped = false;
                ((Command)TapChallengeTakingCommand).ChangeCanExecute();
            }, (value) => !IsTapped);
        }
    }

    /// <summary>
    /// 挑戦コース一覧タップ
    /// </summary>
    public ICommand TapChallengeTypeCommand
    {
        get
        {
            return _tapChallengeTypeCommand ??= new Command<string>(async (string value) =>
            {
                IsTapped = true;
                ((Command)TapChallengeTypeCommand).ChangeCanExecute();
                await TapChallengeTypeAsync(value);
                IsTapped = false;
                ((Command)TapChallengeTypeCommand).ChangeCanExecute();
            }, (value) => !IsTapped);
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

            // A null or empty cache ends initialization early after calling OnBackPage, so nothing
            // is deserialized and no tracking call is made.
            if (string.IsNullOrEmpty((string)AppCacheService.ChildEnquete))
            {
                OnBackPage?.Invoke();
                return;
            }

            _childEnqute = JsonConvert.DeserializeObject<EnqueteModel>(AppCacheService.ChildEnquete);
            //表示
            string gradeName = _childEnqute.School.GetEnumDisplayName();
            if (_childEnqute.School == School.Nyuyoji)
            {
                // Infant grades are stored with the offset added, so it is subtracted here to
                // index the names. For example, a stored Grade equal to the offset plus 1 gives
                // index 1, which appends the second SchoolYearType name.
                int index = (int)_childEnqute.Grade - _helper.NYUYOJI_INDEX_OFFSET;
                gradeName += SchoolYearType.GetValues().Select(x => x.Name).ToList()[index];
            }
            else if (_childEnqute.School != School.Kousotsu)
            {
                // Kousotsu is skipped by the condition above, so its label is only the school's
                // display name.
                gradeName += _childEnqute.Grade.GetEnumDisplayName();
            }
            GradeName = gradeName;

            // The visible-slot list is taken straight from the dictionary for the stored school,
            // so the bound collection is the dictionary's own instance.
            ChallengeTypeVisibleList = _challengeTypeVisibleDictionary[_childEnqute.School];
            FiscalYearSwichComment = ChildManagementUtil.GetStyleSupplements(false);

            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }
        catch (Exception e)
        {
            await HandleException(e, true);
        }
    }

    /// <summary>
    /// 登録画面 - 挑戦中タップ処理
    /// </summary>
    private async Task TapChallengeTakingAsync(string num)
    {
        await Task.Delay(10);

        //挑戦中
        int index = int.Parse(num);
        ChallengeTakingList = UpdateChallengeTakingList(index);
        // Slot 1 means the child is taking the challenge; any other slot means not taking.
        IsChallengeTaking = index == 1 ? true : false;
        // The course selection is reset on every answer, so changing the answer clears any course
        // chosen before.
        ChallengeTypeList = _helper.InitObservableCollection(_helper.CHALLENGE_TYPE_COUNT);

        // The backing field was set by the IsChallengeTaking setter just above, so the two hold
        // the same value.
        _childEnqute.IsTaking = isChallengeTaking;
        _childEnqute.ChallengeTaking = (ChallengeTaking)Enum.ToObject(typeof(ChallengeTaking), index);
        AppCacheService.ChildEnquete = JsonConvert.SerializeObject(_childEnqute);

        // Only ChallengeTaking.Taking stays on this screen for a course choice; every other value
        // advances straight away.
        if (_childEnqute.ChallengeTaking != ChallengeTaking.Taking)
        {
            await (OnNextPage?.Invoke() ?? Task.CompletedTask);
        }
    }

    /// <summary>
    /// 登録画面 - 挑戦コースタップ処理
    /// </summary>
    private async Task TapChallengeTypeAsync(string num)
    {
        await Task.Delay(10);

        int index = int.Parse(num);

        // Only the tapped course slot is flipped, in a freshly made list.
        ChallengeTypeList = UpdateChallengeTypeList(index);

        _childEnqute.ChallengeType = (ChallengeType)Enum.ToObject(typeof(ChallengeType), index);
        AppCacheService.ChildEnquete = JsonConvert.SerializeObject(_childEnqute);

        // Every course tap stores the course and then advances.
        await (OnNextPage?.Invoke() ?? Task.CompletedTask);
    }

    /// <summary>
    /// 挑戦中一覧の更新
    /// </summary>
    private ObservableCollection<bool> UpdateChallengeTakingList(int index)
    {
        var list = _helper.InitObservableCollection(_helper.CHALLENGE_TAKING_COUNT);
        list[index] = !list[index];
        return list;
    }

    /// <summary>
    /// 挑戦コース一覧の更新
    /// </summary>
    private ObservableCollection<bool> UpdateChallengeTypeList(int index)
    {
        var list = _helper.InitObservableCollection(_helper.CHALLENGE_TYPE_COUNT);
        list[index] = !list[index];
        return list;
    }

    /// <summary>
    /// 選択学校を受け取って挑戦コースの表示・非表示の配列つき辞書を作成する
    /// </summary>
    public Dictionary<School, ObservableCollection<bool>> InitChallengeTypeVisibleDictionary()
    {
        // Each school maps to eight flags, and flag i shows or hides course slot i. For example,
        // Chugaku hides slot 0 and shows slots 1 to 7, Koukou shows only slots 4 to 7, and
        // Kousotsu shows only slot 7.
        return new Dictionary<School, ObservableCollection<bool>>()
        {
            { School.Nyuyoji, new ObservableCollection<bool> { true, true, true, true, false, false, false, false } },
            { School.Shougaku, new ObservableCollection<bool> { true, true, true, true, true, true, true, false } },
            { School.Chugaku, new ObservableCollection<bool> { false, true, true, true, true, true, true, true } },
            { School.Koukou, new ObservableCollection<bool> { false, false, false, false, true, true, true, true } },
            { School.Kousotsu, new ObservableCollection<bool> { false, false, false, false, false, false, false, true } }
        };
    }
}
