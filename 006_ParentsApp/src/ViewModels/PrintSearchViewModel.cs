/*
 * Runs a modal search screen opened from a print list. InitializeAsync keeps the calling
 * PrintItemsViewModel, builds two tabs, selects the tab stored in AppCacheService, awaits the
 * OnInitialized callback that a child view model may set, and records a view event. A tab tap
 * first closes the title/memo child's software keyboard and then marks only the matching tab as
 * selected. ReflectSearchResultAsync re-initializes the calling list with a result and closes the
 * modal. Every close hides the keyboard before navigating back.
 */
using CommunityToolkit.Mvvm.Input;
using ParentsApp.Common;
using ParentsApp.Services;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.PrintSearch;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ParentsApp.ViewModels
{
	public class PrintSearchViewModel : ViewModelBase
	{
		private bool isTapped;
		/// <summary>
		/// Set only when the navigation data is a PrintItemsViewModel. CloseModalCommand and
		/// ReflectSearchResultAsync dereference it, so the modal must be opened from that list.
		/// </summary>
		private PrintItemsViewModel transitionSource;
		private ObservableCollection<PrintInfoSearchTabLayout> searchTabList;
		private PrintSearchTab selectSearchTab;

		public bool IsTapped
		{
			get { return isTapped; }
			set
			{
				isTapped = value;
				RaisePropertyChanged(() => IsTapped);
			}
		}

		public ObservableCollection<PrintInfoSearchTabLayout> SearchTabList
		{
			get { return searchTabList; }
			set
			{
				searchTabList = value;
				RaisePropertyChanged(() => SearchTabList);
			}
		}

		public PrintSearchTab SelectSearchTab
		{
			get { return selectSearchTab; }
			set
			{
				selectSearchTab = value;
				RaisePropertyChanged(() => SelectSearchTab);
				RaisePropertyChanged(() => SelectSearchTabString);
			}
		}
		/// <summary>
		/// Recomputed from SelectSearchTab on each read. The SelectSearchTab setter also raises
		/// this name, so bindings to the string refresh together with the enum.
		/// </summary>
		public string SelectSearchTabString => ((int)SelectSearchTab).ToString();

		public Func<Task> OnInitialized { get; set; }//タブごとのプロパティ変更通知を、親VMを介してChildVMで検知する

		public PrintSearchByTitleMemoViewModel PrintSearchByTitleMemoViewModel { get; set; }

		public ICommand CloseModalCommand
		{
			get
			{
				// A new Command is built on every read. Its can-execute predicate reads IsTapped
				// at the moment it is queried.
				return new Command
				(
					() =>
					{
						IsTapped = true;//タップ中の他のタップ判定不可とする
						transitionSource.CurrentviewType = PrintItemsViewModel.ViewType.Default;//遷移元が再タップでも検索したい為
						CloseModal();//閉じた後でもタップ判定を残したいため

						((Command)CloseModalCommand).ChangeCanExecute();
						IsTapped = false;
					},
					() => !IsTapped
				);
			}
		}

		public ICommand CloseChildViewSoftwareKeyboardCommand
		{
			get
			{
				return new Command(CloseSoftwareKeyboard);
			}
		}

		public ICommand ChangeSelectTabCommand
		{
			get
			{
				return new Command<PrintInfoSearchTabLayout>
				(
					(PrintInfoSearchTabLayout item) =>
					{
						CloseChildViewSoftwareKeyboardCommand.Execute(null);
						ChangeSelectTab(item.TabId);
					}
				);
			}
		}

		public PrintSearchViewModel()
		{
		}

		/// <summary>
		/// 子ViewModel dose Initialized 
		/// </summary>
		/// <returns></returns>
		public override async Task InitializeAsync(object navigationData)
		{
			await base.InitializeAsync(navigationData);//遷移元取得

			if (navigationData is PrintItemsViewModel)
			{
				transitionSource = (PrintItemsViewModel)navigationData;
			}

			// ChangeSelectTab iterates this list, so the list must be built before it runs. The
			// third argument is each tab's underline length.
			SearchTabList = new ObservableCollection<PrintInfoSearchTabLayout>()
			{
				new("タグで絞る", PrintSearchTab.TagSearch, 63),
				new("タイトル･メモで探す",PrintSearchTab.TitleMemoSearch,120)
			};

			ChangeSelectTab(AppCacheService.SelectedPrintSearchTab);

			// A null callback falls back to a completed task, so initialization goes on when no
			// child has subscribed.
			await (OnInitialized?.Invoke() ?? Task.CompletedTask);

			//tealium,calmerex
			TealiumSettings.TrackViewIdName("41.1.10", "print_search");
			DependencyService.Get<ICalmerexService>().ViewIdName("41.1.10", "print_search");
		}

		/// <summary>
		/// 検索結果表示
		/// </summary>
		/// <param name="searchResult"></param>
		/// <returns></returns>
		public async Task ReflectSearchResultAsync(Models.Print.SearchPrintItemResultModel searchResult)
		{
			// If transitionSource was never set, this throws a NullReferenceException before the
			// modal closes.
			await transitionSource.InitializeAsync(searchResult);
			CloseModal();
		}

		public async Task ShowErrorDialog(string code, string messagae)
		{
			DialogMessage dialogMessage = new DialogMessage(Const.LOCATION_CLIANT, Const.VIEW_410100, code, messagae);
			await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, Const.POPUP_OK);
		}

		public void CloseModal()
		{
			CloseChildViewSoftwareKeyboardCommand.Execute(null);//ChildVMの機能を閉じる前に実行

			NavigationService.NavigateFromModalToPreviousPage();
		}

		private void ChangeSelectTab(PrintSearchTab selectedTab)
		{
			SelectSearchTab = selectedTab;

			// Every tab whose TabId differs is cleared, so at most one tab has IsSelect true. If
			// no tab matches, none is selected.
			foreach (var item in SearchTabList)
			{
				item.IsSelect = item.TabId == SelectSearchTab;
			}
		}

		private void CloseSoftwareKeyboard()
		{
			// The null-conditional makes this a no-op while no title/memo child view model is
			// assigned.
			PrintSearchByTitleMemoViewModel?.CloseSoftwareKeyboardCommand.Execute(null);
		}
	}

	/// <summary>
	/// Display item for one tab. IsSelect raises change notification, so the tab strip restyles
	/// when ChangeSelectTab updates it.
	/// </summary>
	public class PrintInfoSearchTabLayout : ViewModelBase
	{
		bool isSelect;
		public string TabName { get; set; }
		public PrintSearchTab TabId { get; set; }
		public int UnderLineLength { get; set; }
		public bool IsSelect
		{
			get => isSelect;
			set
			{
				isSelect = value;
				RaisePropertyChanged(() => IsSelect);
			}
		}

		public PrintInfoSearchTabLayout(string tabName, PrintSearchTab tabId, int underLineLength)
		{
			TabName = tabName;
			TabId = tabId;
			UnderLineLength = underLineLength;
			IsSelect = false;
		}
	}
}
