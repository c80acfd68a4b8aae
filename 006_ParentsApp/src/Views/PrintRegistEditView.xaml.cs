/*
 * Code-behind for a page editing a print registration that keeps its scroll view usable while the
 * on-screen keyboard opens and closes. On iOS the constructor sizes the photo view to the display
 * width and hands the view model two callbacks, one to re-lay out the scroll view and one to read
 * its scroll offset. On Android a messenger registration routes keyboard messages to whichever
 * instance of this page is topmost in the modal stack. Opening the keyboard saves the scroll
 * offset and jumps to the reminder area, and closing it forces a redraw and restores that offset.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.Models.Messenger;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class PrintRegistEditView : ContentPage
{
	private PrintRegistEditViewModel viewModel;
	private double nowScrollY = 0;

	// キーボードメッセージの受信者（プロセス中保持される）
	private static readonly object keyboardMessageRecipient = new object();



	public PrintRegistEditView()
	{
		InitializeComponent();

		viewModel = BindingContext as PrintRegistEditViewModel;

		if (DeviceUtils.IsIOS())
		{
			double deviceDensity = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo.Density;
			double deviceWidth = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo.Width;
			// Converts physical pixels to device-independent units, e.g. a width of 1170 at
			// density 3 gives 390, from which twice the carousel margin is then subtracted.
			double deviceWidthDp = deviceWidth / deviceDensity;
			PhotoView.WidthRequest = deviceWidthDp - (MARGIN_CAROUSEL * 2);

			viewModel.RecalcScrollViewSize = RecalcScrollViewSize;
			viewModel.GetParentScrollY = GetParentScrollY;

		}

		// The flag is static, so only the first page instance built in the process registers for
		// keyboard messages; the recipient is static too, so the registration outlives that page.
		if (isViewModelInitializedForAndroid == false && DeviceUtils.IsAndroid())
		{
			if (!WeakReferenceMessenger.Default.IsRegistered<AndroidKeyBoardLayoutMessage>(keyboardMessageRecipient))
			{
				WeakReferenceMessenger.Default.Register<AndroidKeyBoardLayoutMessage>(keyboardMessageRecipient, (r, isOpened) =>
				{
					KeyboardClosedEventHandler(isOpened.Value);
				});
			}

			isViewModelInitializedForAndroid = true;
		}

		//Switchの影設定
		ControlUtils.RedrawSwitchShadow(ReminderSwitch);
		ControlUtils.RedrawSwitchShadow(ImportantSwitch);
	}

	protected override bool OnBackButtonPressed()
	{
		OnClose();
		// Returning true consumes the hardware back press, so closing always goes through the view
		// model instead of the default page pop.
		return true;
	}

	private async void OnClose()
	{
		await viewModel.CloseView();
	}

	private void Container_Tapped(object sender, TappedEventArgs e)
	{
		ControlUtils.LooseFocusFromInputView(MemoEditor);
	}
	

	private async void RecalcScrollViewSize()
	{		
		// A zero height means the scroll view has not been laid out yet, so there is nothing to
		// resize.
		if (DeviceUtils.IsIOS() && ParentScrollView.Height > 0)
		{
			//Iphone切り欠きの高さ分広げるが、一旦ScrollView部分を縮めておかないとスクロールが始まってしまう。
			ParentScrollView.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Start;
			await Task.Delay(10);
			ParentScrollView.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Fill;

			//縮める前にスクロールしていた位置にスクロールさせる
			await ParentScrollView.ScrollToAsync(0, this.viewModel.ScrollY, false);
		}
	}


	public async void RefreshViewSize()
	{
		if (DeviceUtils.IsAndroid())
		{
			double nowHeight = this.Height;

			//画面サイズを変更(再描画)
			this.HeightRequest = nowHeight + 0.1;
			await Task.Delay(100);
			this.HeightRequest = nowHeight + 0.05;
			await Task.Delay(200);
			this.HeightRequest = nowHeight;

			// Returns to the offset saved by SetScrollLocationY when the keyboard opened, or to
			// the top if it never opened.
			await ParentScrollView.ScrollToAsync(0,nowScrollY,false);
		}
	}



	/// <summary>キーボードの表示状態が変更されたときのイベントハンドラー</summary>
	private static void KeyboardClosedEventHandler(bool isOpened)
	{

		// The handler is static and shared, so it acts on the topmost modal page only, and
		// messages arriving while another page is on top are ignored.
		if (Application.Current.MainPage is CustomNavigationView navigation)
		{
			if (0 < navigation.Navigation.ModalStack.Count)
			{
				int lastIndex = navigation.Navigation.ModalStack.Count - 1;

				if (navigation.Navigation.ModalStack[lastIndex] is PrintRegistEditView view)
				{

					if (isOpened)
					{
						view.SetScrollLocationY();
					}
					else
					{
						view.RefreshViewSize();
					}

				}
			}
		}
		
	}

	public async void SetScrollLocationY()
	{
		//現在のスクロール位置を保持してリマインダ位置へスクロール
		this.nowScrollY = ParentScrollView.ScrollY;
		await ParentScrollView.ScrollToAsync(0, ReminderGrid.Y, false);
	}




	private void Switch_Toggled(object sender, ToggledEventArgs e)
	{
		ControlUtils.RedrawSwitchShadow(sender as Switch);
	}

	//Viewmodelから親ViewのY座標を取得
	public double GetParentScrollY()
	{
		return ParentScrollView.ScrollY;
	}

}
