/*
 * Shows the first step of a home-screen tutorial overlay. The constructor computes callout margins
 * from the status-bar height and the home view's child-name label position, binds them, builds the
 * XAML, then hands its PageView, LowerSafeArea and ViewGrid elements to the base class. Tapping
 * the grid asks the parent view model to show the tutorial view at index 1.
 */
using Microsoft.Maui.Layouts;
using System;
using Microsoft.Maui.Controls;
using ParentsApp.Controls;
using Microsoft.Maui;
using System.Diagnostics.CodeAnalysis;
using ParentsApp.ViewModels;
namespace ParentsApp.Views.Home;
using ParentsApp.Common;
using ParentsApp.Droid.Helpers;
using System;
using Microsoft.Maui;


public partial class HomeTutorialView1 : TutorialViewBase
{
	/// <summary>
	/// Index passed to ShowTutorialViewAsync when the grid is tapped.
	/// </summary>
	const int NEXT_VIEW = 1;

	HomeViewModel viewModel;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="model">親ページのviewModel</param>
	public HomeTutorialView1(HomeViewModel model)
	{
		SetupBindingContext();
		InitializeComponent();

		// The tap handler calls this model, so it must be set before any tap can arrive.
		viewModel = model;

		base.PageView = PageView;
		base.LowerSafeArea = LowerSafeArea;
		base.ViewGrid = ViewGrid;
	}

	/// <summary>
	/// グリッドをタップすると次のチュートリアル画面を表示する
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		// 次の画面開示
		await viewModel.ShowTutorialViewAsync(NEXT_VIEW);
	}

	/// <summary>
	/// チュートリアルの画面位置を設定する（画面によって再設定）
	/// </summary>
	private void SetupBindingContext()
	{
		// Android対応ではバックグラウンドの切り替えが発生時にステータスバーとアクションバーが重なってしまうので以下の対策を施す
		var xamDeviceTopPadding = ScreenHelper.ConvertAndroidCoordToXamCoord(ScreenHelper.GetStatusBarHeight());

		// お子さま選択ラベルのYを取得
		var nameLabelY = ViewUtil.GetHomeView().ChildNameSelectLabel.Y;

		// 吹き出しボタンの縦座標の記述
		var childNameMargin = new Thickness(0, nameLabelY + xamDeviceTopPadding, 53, 0);
		// 吹き出し の 説明文の縦座標の記述
		var childExplanationMargin = new Thickness(0, xamDeviceTopPadding + 60, 10, 0);

		// With a converted top padding of 24, the explanation callout gets top margin 84 and right
		// margin 10.
		BindingContext = new HomeTutorialData()
		{
			ChildNameMargin = childNameMargin,
			ChildExplanationMargin = childExplanationMargin
		};
	}

	// 画面表示に用いるデータの表現
	class HomeTutorialData
	{
		/// <summary>
		/// These properties raise no change notification, so the margins stay as computed at
		/// construction.
		/// </summary>
		public Thickness ChildNameMargin { get; set; }
		public Thickness ChildExplanationMargin{ get; set; }
	}
}
