/*
 * Shows a modal checklist of the tags passed in a TagRequestModel and deletes the checked ones
 * from the tag master. InitializeAsync wraps each tag as unchecked, keeps the calling
 * PrintTagEditViewModel and subscribes the close and delete reactive commands. Each tap toggles
 * one item by rebuilding Tags, which refreshes the count and the button label, and at most ten
 * items can be checked. Deleting asks for confirmation, saves the unchecked tags as the new master
 * through ITagMasterService and has the caller reload. After the confirmation dialog the modal
 * closes on every path, with a failure dialog if saving can't complete.
 */
using CommunityToolkit.Mvvm.Input;
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.Services;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Print;
using ParentsApp.ViewModels.Base;
using Reactive.Bindings;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ParentsApp.ViewModels
{
	public class PrintTagDeleteViewModel : ViewModelBase
	{
		private readonly ITagMasterService tagMasterService;

		private ObservableCollection<TagLayoutItem> tags;
		/// <summary>
		/// Callers replace the whole collection rather than mutate it. Only this setter raises the
		/// derived count and label, and TagLayoutItem has no change notification.
		/// </summary>
		public ObservableCollection<TagLayoutItem> Tags
		{
			get => tags;
			set
			{
				tags = value;
				RaisePropertyChanged(() => Tags);

				//選択数が変わるたびに値更新
				RaisePropertyChanged(() => SelectedTagsCount);
				//タグ数が変わるたびにラベル更新
				RaisePropertyChanged(() => DeleteTagLabel);
			}
		}

		PrintTagEditViewModel previousTagEditViewModel;
		/// <summary>
		/// Upper bound on checked tags, enforced by SelectTagAsync.
		/// </summary>
		readonly int maxTagCount = 10;
		readonly string deleteTagLabel = "選択したタグを削除";

		public string DeleteTagLabel
		{
			get
			{
				// With 3 tags checked, this reads the base text followed by （3件）. With none
				// checked, it is just the base text.
				return SelectedTagsCount == 0 ? deleteTagLabel : deleteTagLabel + $"（{SelectedTagsCount}件）";
			}
		}

		public int SelectedTagsCount
		{
			get
			{
				if (Tags is null) return 0;
				return Tags.Where(x => x.IsSelected).Count();
			}
		}

		/// <summary>
		/// 非同期で削除しないReactiveProperty
		/// </summary>
		public AsyncReactiveCommand CloseViewCommand { get; } = new AsyncReactiveCommand();

		/// <summary>
		/// 非同期で削除を行うReactiveProperty
		/// </summary>
		public AsyncReactiveCommand DeleteTagCommand { get; } = new AsyncReactiveCommand();

		public ICommand TappedTagItemCommand
		{
			get
			{
				return new Command<TagLayoutItem>
					(
						async (TagLayoutItem item) =>
						{
							await SelectTagAsync(item);
						}
					);
			}
		}

		public PrintTagDeleteViewModel(ITagMasterService tagMasterService)
		{
			this.tagMasterService = tagMasterService;
		}

		/// <summary>
		/// タグ編集．タグ選択モーダルの削除ボタン押下時の処理
		/// </summary>
		/// <param name="navigationData"></param>
		/// <returns></returns>
		public override async Task InitializeAsync(object navigationData)
		{
			await base.InitializeAsync(navigationData);

			if (navigationData is TagRequestModel tagPageParameters)
			{
				// The cast assumes the caller is a PrintTagEditViewModel. DeleteTagAsync later
				// calls LoadTagMaster on it.
				previousTagEditViewModel = (PrintTagEditViewModel)tagPageParameters.PreviousViewModel;

				var tagItems = new ObservableCollection<TagLayoutItem>();
				foreach (var tagItem in tagPageParameters.Tags)
				{
					var item = new TagLayoutItem();
					item.IsSelected = false;
					item.Tag = tagItem;
					tagItems.Add(item);
				}
				Tags = tagItems;
			}

			InitialzeAddAsyncReactiveCommand();

			//tealium,calmerex
			TealiumSettings.TrackViewIdName("41.1.9", "print_tag_del");
			DependencyService.Get<ICalmerexService>().ViewIdName("41.1.9", "print_tag_del");
		}

		private void InitialzeAddAsyncReactiveCommand()
		{
			CloseViewCommand.Subscribe(async _ =>
			{
				CloseViewAsync();
				// An AsyncReactiveCommand stays disabled while its handler runs. This delay
				// therefore blocks repeat taps for a moment after navigating.
				await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
			});

			DeleteTagCommand.Subscribe(async _ =>
			{
				// With nothing checked, this returns without a confirmation dialog and leaves the
				// modal open.
				if (SelectedTagsCount == 0)
				{
					return;
				}

				await DeleteTagAsync();
				await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);
			});
		}

		private void CloseViewAsync()
		{
			NavigationService.NavigateFromModalToPreviousPage();
		}

		/// <summary>
		/// タグ編集．タグ選択モーダルのタグチェック選択処理
		/// </summary>
		/// <param name="selectedItem"></param>
		/// <returns></returns>
		private async Task SelectTagAsync(TagLayoutItem selectedItem)
		{
			if (selectedItem.IsSelected == false)
			{
				// Checked only when selecting. With 10 items already checked, checking another is
				// refused, but unchecking is always allowed.
				if (Tags.Where(x => x.IsSelected).Count() >= maxTagCount)
				{
					// タグの上限（10件）に達した場合は、ダイアログを表示して処理終了
					await AppEssentialService.DisplayAlert(Const.FAILURE_TAG_CHECKBOX, string.Empty, "OK");
					return;
				}
			}

			// Builds a new list with a fresh item in place of the tapped one and reuses the other
			// items as they are. Assigning Tags then raises the notifications that redraw the
			// toggled state and the label.
			var tags = new ObservableCollection<TagLayoutItem>();
			foreach (var item in Tags)
			{
				if (item == selectedItem)
				{
					var newItem = new TagLayoutItem();
					newItem.IsSelected = !selectedItem.IsSelected;
					newItem.Tag = selectedItem.Tag;
					tags.Add(newItem);
				}
				else
				{
					tags.Add(item);
				}
			}

			this.Tags = tags;
		}

		// タグ削除確認 タグを削除してもよろしいですか？
		private async Task DeleteTagAsync()
		{
			try
			{
				if (await AppEssentialService.DisplayAlert("タグを削除してもよろしいですか？", string.Empty, Const.POPUP_DELETION, Const.POPUP_REJECT, false))
				{
					// The kept tags are the unchecked ones, in their current order. This list
					// becomes the whole new master.
					var newTags = Tags
						.Where(x => x.IsSelected == false)
						.Select(x => x.Tag)
						.ToList();

					TagMasterModel tagMasterModel = new();
					tagMasterModel.Tags = newTags;

					// タグマスターデータ保存先のディレクトリメタデータとタグマスターデータの取得
					var masterDirPath = await tagMasterService.GetDirPathAsync();
					// A null or empty path stops before saving, and the caller's master is not
					// reloaded.
					if (string.IsNullOrEmpty(masterDirPath))
					{
						await ShowFailureSave();
						CloseViewAsync();
						return;
					}

					// タグマスターデータ保存
					var result = await tagMasterService.SaveTagMasterData(tagMasterModel, masterDirPath);
					if (!result)
					{
						await ShowFailureSave();
						CloseViewAsync();
						return;
					}

					//tealium,calmerex――
					TealiumSettings.TrackEvent("event_tag_del");

					// 呼出元のビューモデルのタグマスター情報再取得
					await previousTagEditViewModel.LoadTagMaster();
				}
			}
			catch (Exception)
			{
				// Any exception, including one from the reload, shows the same failure dialog.
				// Execution then falls through to close the modal.
				await ShowFailureSave();
			}

			CloseViewAsync();
		}

		// タグマスター更新失敗
		private async Task ShowFailureSave()
		{
			DialogMessage dialogMessage = new(Const.LOCATION_CLIANT, Const.VIEW_410109,
				Const.FAILURE_UPDATE_TAG_MASTER_6101,
				Const.FAILURE_DELETE_TAG_MESSAGE);

			await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, Const.POPUP_OK);
		}
	}

	/// <summary>
	/// Plain holder without change notification. Changing IsSelected on an existing instance would
	/// not refresh the view, which is why SelectTagAsync replaces the item.
	/// </summary>
	public class TagLayoutItem
	{
		public bool IsSelected { get; set; }
		public TagModel Tag { get; set; }
	}
}
