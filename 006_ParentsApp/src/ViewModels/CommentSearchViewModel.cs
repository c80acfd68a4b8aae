using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Types;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込み画面。
    /// 「自分と同じ都道府県・学年」と、都道府県・学年の詳細選択を条件にして、コメント一覧を絞り込む。
    /// 条件は絞り込みボタンで保存され、コメント画面の一覧を読み直す
    /// </summary>
    public class CommentSearchViewModel : ViewModelBase
    {
        private readonly CommentSearchViewModelHelper viewModelHelper;

        private CommentWebViewModel parentViewModel;

        private bool isTapped;
        private bool isRegisteredPrefecture;
        private bool isRegisteredGrade;
        private bool isMyPrefecture;
        private bool isMyGrade;
        private string detailPrefecture;
        private string detailGrade;

        public CommentSearchViewModel()
        {
            viewModelHelper = new CommentSearchViewModelHelper();
            SearchModel = new CommentSearchModel
            {
                PrefectureList = new List<PrefectureType>(),
                GradeList = new List<SchoolYearType>(),
            };
        }

        /// <summary>
        /// 編集中の絞り込み条件（都道府県・学年選択画面もこれを更新する）
        /// </summary>
        public CommentSearchModel SearchModel { get; private set; }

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
        /// お住まいの都道府県が登録されているか
        /// </summary>
        public bool IsRegisteredPrefecture
        {
            get => isRegisteredPrefecture;
            set
            {
                isRegisteredPrefecture = value;
                RaisePropertyChanged(() => IsRegisteredPrefecture);
                RaisePropertyChanged(() => IsAllUnset);
            }
        }

        /// <summary>
        /// お子さまの学年が登録されているか
        /// </summary>
        public bool IsRegisteredGrade
        {
            get => isRegisteredGrade;
            set
            {
                isRegisteredGrade = value;
                RaisePropertyChanged(() => IsRegisteredGrade);
                RaisePropertyChanged(() => IsAllUnset);
            }
        }

        /// <summary>
        /// 都道府県・学年のどちらも未登録
        /// </summary>
        public bool IsAllUnset => !IsRegisteredPrefecture && !IsRegisteredGrade;

        public bool IsMyPrefecture
        {
            get => isMyPrefecture;
            set
            {
                isMyPrefecture = value;
                SearchModel.IsMyPrefecture = value;
                RaisePropertyChanged(() => IsMyPrefecture);
            }
        }

        public bool IsMyGrade
        {
            get => isMyGrade;
            set
            {
                isMyGrade = value;
                SearchModel.IsMyGrade = value;
                RaisePropertyChanged(() => IsMyGrade);
            }
        }

        /// <summary>
        /// 選択中の都道府県の表示
        /// </summary>
        public string DetailPrefecture
        {
            get => detailPrefecture;
            set
            {
                detailPrefecture = value;
                RaisePropertyChanged(() => DetailPrefecture);
            }
        }

        /// <summary>
        /// 選択中の学年の表示
        /// </summary>
        public string DetailGrade
        {
            get => detailGrade;
            set
            {
                detailGrade = value;
                RaisePropertyChanged(() => DetailGrade);
            }
        }

        public ICommand CloseViewCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await NavigationService.NavigateFromModalToPreviousPage();
                ((Command)CloseViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand ClearConditionsCommand => new Command(
            () =>
            {
                IsTapped = true;
                IsMyPrefecture = false;
                IsMyGrade = false;
                SearchModel.PrefectureList = new List<PrefectureType>();
                SearchModel.GradeList = new List<SchoolYearType>();
                UpdateDetailLabels();
                ((Command)ClearConditionsCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand SwitchSameAreaConditionCommand => new Command(
            () =>
            {
                // 都道府県が未登録のときは選択できない
                if (IsRegisteredPrefecture)
                {
                    IsMyPrefecture = !IsMyPrefecture;
                }
            });

        public ICommand SwitchSameGradeConditionCommand => new Command(
            () =>
            {
                // 学年が未登録のときは選択できない
                if (IsRegisteredGrade)
                {
                    IsMyGrade = !IsMyGrade;
                }
            });

        public ICommand OpenCommentPrefectureSearchViewCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await viewModelHelper.OpenCommentPrefectureSearchViewAsync(this);
                ((Command)OpenCommentPrefectureSearchViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand OpenCommentGradeSearchViewCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await viewModelHelper.OpenCommentGradeSearchViewAsync(this);
                ((Command)OpenCommentGradeSearchViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand SearchCommentByConditionCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await SearchCommentByConditionAsync();
                ((Command)SearchCommentByConditionCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// 保存済みの絞り込み条件と、保護者の都道府県・お子さまの学年の登録状況を読み込む
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                parentViewModel = navigationData as CommentWebViewModel;

                if (!string.IsNullOrEmpty(AppCacheService.CommentSearchConditions))
                {
                    var saved = JsonHelper.DeserializeFromJson<CommentSearchModel>(AppCacheService.CommentSearchConditions);
                    if (saved != null)
                    {
                        SearchModel = saved;
                        SearchModel.PrefectureList ??= new List<PrefectureType>();
                        SearchModel.GradeList ??= new List<SchoolYearType>();
                    }
                }

                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                IsRegisteredPrefecture = !string.IsNullOrEmpty(familyKeyInfo?.PrefCode)
                    && familyKeyInfo.PrefCode != PrefectureType.NotSelect.Value;
                IsRegisteredGrade = familyKeyInfo?.Children?.Any(child =>
                    !string.IsNullOrEmpty(child.SchoolYear) && child.SchoolYear != SchoolYearType.NotSelect.Value) == true;

                IsMyPrefecture = SearchModel.IsMyPrefecture && IsRegisteredPrefecture;
                IsMyGrade = SearchModel.IsMyGrade && IsRegisteredGrade;
                UpdateDetailLabels();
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

        /// <summary>
        /// 都道府県・学年の選択内容の表示を更新する
        /// </summary>
        public void UpdateDetailLabels()
        {
            DetailPrefecture = viewModelHelper.ShowPrefectureLabel(SearchModel);
            DetailGrade = viewModelHelper.ShowGradeLabel(SearchModel);
        }

        /// <summary>
        /// 条件を保存して画面を閉じ、コメント一覧を条件で読み直す
        /// </summary>
        private async Task SearchCommentByConditionAsync()
        {
            try
            {
                AppCacheService.CommentSearchConditions = JsonHelper.SerializeToJson(SearchModel);
                viewModelHelper.MeasureEvent(SearchModel);

                await NavigationService.NavigateFromModalToPreviousPage();

                if (parentViewModel != null)
                {
                    await parentViewModel.InitializeCommentModalAsync(new CommentWebViewRequestModel
                    {
                        DisplayStatus = CommentModalDisplayStatusEnum.OpenList,
                        SortStatus = parentViewModel.SortStatus,
                    });
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }
    }
}
