/*
 * A modal view that sets its background's width to the smaller of the screen's usable width and
 * the tag-name input's full width. On Android, tapping the surrounding area takes focus away from
 * the tag-name entry.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Internals;
using System.Runtime.CompilerServices;
using ParentsApp.Common;
namespace ParentsApp.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditPrintTagModal : ContentView
{
	public EditPrintTagModal()
	{
		InitializeComponent();

		var desitiy = DeviceDisplay.Current.MainDisplayInfo.Density;
		// The display width is in pixels, and dividing by density gives device-independent units:
		// 1080 px at density 3 gives 360.
		var displayWidth = DeviceDisplay.Current.MainDisplayInfo.Width / desitiy;
		var inputTagNameWidth = BorderInputTagName.WidthRequest +
			BorderInputTagName.Margin.Left + BorderInputTagName.Margin.Right;
		var gridTotalMarginSum = GridModalTop.Margin.Left + GridModalTop.Margin.Right;
		var gridTopLength = displayWidth - gridTotalMarginSum;
		//モーダルの能動が他のページへ回ることを防ぐために、背景のページの幅をwidthRequestで決定し、明示的にタップを検知する
		ModalBackground.WidthRequest = Math.Min(gridTopLength, inputTagNameWidth);
	}

	private void Container_Tapped(object sender, TappedEventArgs e)
	{
		//Androidにおいて、キーボード表示モーダル以外をタップしたときのキーボード非表示化処理
		LooseFocusFromEntry();
	}

	private void LooseFocusFromEntry()
	{
		//フォーカスを外す方法として、ここではEntryのIsEnableを切り替えるやり方にして、DispatchQueueは使わないようにしている。
		if (DeviceUtils.IsAndroid())
		{
			// Turning the entry off and straight back on removes its focus while leaving it
			// usable.
			TagNameChangeEntry.IsEnabled = false;
			TagNameChangeEntry.IsEnabled = true;
		}
	}
}
