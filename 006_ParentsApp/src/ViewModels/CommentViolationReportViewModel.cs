using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Models.Comment;
using ParentsApp.Services.Comment;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメントの違反報告画面。理由（必須）と詳細（100文字以内）を送信する。
    /// 呼び出し元のコメント画面のViewModelを受け取り、その ReportViolationComment を報告する
    /// </summary>
    public class CommentViolationReportViewModel : ViewModelBase
    {
        /// <summary>
        /// 報告済みのコメントの違反報告フラグ
        /// </summary>
        private const string Reported = "1";

        private const int RadioButtonCount = 4;

        private readonly ICommentService commentService;
        private readonly CommentViolationReportViewModelHelper viewModelHelper;

        private bool isTapped;
        private bool isRadioButtonInvalid;
        private bool isInputInvalid;
        private ObservableCollection<bool> radioButtons;
        private ValidatableObject<string> reportDetails;

        public CommentViolationReportViewModel(ICommentService commentService)
        {
            this.commentService = commentService;
            viewModelHelper = new CommentViolationReportViewModelHelper();

            RadioButtons = new ObservableCollection<bool>(Enumerable.Repeat(false, RadioButtonCount));
            // 詳細は任意入力なので、未入力は空文字として検証する
            ReportDetails = new ValidatableObject<string> { Value = string.Empty };
            viewModelHelper.AddValidations(ReportDetails);
        }

        /// <summary>
        /// 報告するコメントを表示しているコメント画面のViewModel
        /// </summary>
        public CommentWebViewModel ParentViewModel { get; private set; }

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
        /// 報告理由の選択状態（画面の並び順）
        /// </summary>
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
        /// 報告理由が未選択のまま送信された
        /// </summary>
        public bool IsRadioButtonInvalid
        {
            get => isRadioButtonInvalid;
            set
            {
                isRadioButtonInvalid = value;
                RaisePropertyChanged(() => IsRadioButtonInvalid);
            }
        }

        /// <summary>
        /// 報告理由の詳細に誤りがある
        /// </summary>
        public bool IsInputInvalid
        {
            get => isInputInvalid;
            set
            {
                isInputInvalid = value;
                RaisePropertyChanged(() => IsInputInvalid);
            }
        }

        public ValidatableObject<string> ReportDetails
        {
            get => reportDetails;
            set
            {
                reportDetails = value;
                RaisePropertyChanged(() => ReportDetails);
            }
        }

        public Action OnLooseFocusFromInputView { get; set; }

        public ICommand CloseViewCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await NavigationService.NavigateFromModalToPreviousPage();
                ((Command)CloseViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand OpenCommentPolicyCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await viewModelHelper.OpenCommentPolicyAsync();
                ((Command)OpenCommentPolicyCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand LooseFocusCommand => new Command(
            () =>
            {
                OnLooseFocusFromInputView?.Invoke();
            });

        public ICommand SelectRadioButtonCommand => new Command<string>(
            index =>
            {
                if (!int.TryParse(index, out var selectedIndex) || selectedIndex < 0 || selectedIndex >= RadioButtons.Count)
                {
                    return;
                }

                for (var i = 0; i < RadioButtons.Count; i++)
                {
                    RadioButtons[i] = i == selectedIndex;
                }
                IsRadioButtonInvalid = false;
            });

        public ICommand ValidateCommentTextChangeCommand => new Command(
            () =>
            {
                IsInputInvalid = !viewModelHelper.Validate(ReportDetails);
            });

        public ICommand SendViolationReportCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await SendViolationReportAsync();
                ((Command)SendViolationReportCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public override Task InitializeAsync(object navigationData)
        {
            ParentViewModel = navigationData as CommentWebViewModel;
            return Task.CompletedTask;
        }

        /// <summary>
        /// 入力を確認して報告を送信する。送信後は画面を閉じ、コメントを報告済みにして完了を知らせる
        /// </summary>
        private async Task SendViolationReportAsync()
        {
            try
            {
                OnLooseFocusFromInputView?.Invoke();

                IsRadioButtonInvalid = !RadioButtons.Contains(true);
                IsInputInvalid = !viewModelHelper.Validate(ReportDetails);
                if (IsRadioButtonInvalid || IsInputInvalid)
                {
                    return;
                }

                var comment = ParentViewModel?.ReportViolationComment;
                if (comment == null)
                {
                    return;
                }

                IsBusy = true;
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                var request = new CommentViolationReportRequestModel
                {
                    CommentSeqNumber = comment.CommentSerial,
                    GuardianSeqNumber = familyKeyInfo.ParentSerial,
                    Reason = viewModelHelper.GetSelectedRadioButtonValue(RadioButtons),
                    ReasonDetail = ReportDetails.Value,
                    PrefectureCode = familyKeyInfo.PrefCode,
                    ChildrenList = familyKeyInfo.Children?
                        .Select(child => new Childrenlist { ChildSerial = child.ChildSerial, GradeCode = child.SchoolYear })
                        .ToList() ?? new List<Childrenlist>(),
                };

                if (AppCacheService.IsNoAuth)
                {
                    await commentService.PostCommentReportNoAuthAsync(request);
                }
                else
                {
                    await commentService.PostCommentReportAsync(request, Session?.Id);
                }

                await viewModelHelper.MeasureEventCommentReportAsync(this);
                comment.ViolationCommentFlag = Reported;

                await NavigationService.NavigateFromModalToPreviousPage();
                await ParentViewModel.ShowViolationReportCompletedToast();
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
    }
}
