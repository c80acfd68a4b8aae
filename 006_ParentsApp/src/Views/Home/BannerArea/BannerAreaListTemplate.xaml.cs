/*
 * Sizes a banner list item's image and frame on iOS from the main page width, less a peek inset,
 * keeping a 2.5 width-to-height ratio.
 */
using System;
using Microsoft.Maui.Controls;
using ParentsApp.ViewModels.Home.BannerArea;
using ParentsApp.Common;

// XMLはビルド時にコードに変換される(InitializeComponent()メソッドがXMLに対応する型?となる)
// partialにしていないとビルドエラーになる場合あり
namespace ParentsApp.Views.Home.BannerArea;

public partial class BannerAreaListTemplate
{
	public static readonly int PEEK_AREA_INSETS = 35;
	private static readonly double IMAGE_RATE = 2.5; 	// 画像の縦と横の比率

	public BannerAreaListTemplate()
	{
		InitializeComponent();
		
		if (DeviceUtils.IsIOS())
		{
			// Floored to whole units; e.g. width 390.6 gives 390, then 355 after the inset, and
			// height 355 / 2.5 = 142.
			int imageWidth = (int)Math.Floor(Application.Current.MainPage.Width);
			imageWidth = imageWidth - PEEK_AREA_INSETS;
			double imageHeight = imageWidth / IMAGE_RATE;

			// The frame's margins come off both axes, and the frame's width loses a further 16.
			BannerImage.WidthRequest = imageWidth - BannerImageFrame.Margin.Left - BannerImageFrame.Margin.Right;
			BannerImage.HeightRequest = imageHeight - BannerImageFrame.Margin.Top - BannerImageFrame.Margin.Bottom;
			BannerImageFrame.WidthRequest = imageWidth - BannerImageFrame.Margin.Left - BannerImageFrame.Margin.Right - 16;
			BannerImageFrame.HeightRequest = imageHeight - BannerImageFrame.Margin.Top - BannerImageFrame.Margin.Bottom;
		}
	}
}
