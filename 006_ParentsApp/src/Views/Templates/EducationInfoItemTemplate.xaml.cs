/*
 * Builds the list item for a school notice and sizes its text column to fill the screen width left
 * beside the image column. On iOS it also moves the view up by 24 on major OS version 15, and
 * reapplies the contents label's line height whenever the date label changes size.
 */
using ParentsApp.Common;
using ParentsApp.Services.DeviceInfo;
using Microsoft.Maui.Devices;
using Color = Microsoft.Maui.Graphics.Color;
using Aspect = Microsoft.Maui.Aspect;

namespace ParentsApp.Views.Templates;

/// <summary>
/// 学校からのお知らせを一覧表示するテンプレート
/// </summary>
public partial class EducationInfoItemTemplate : ContentView
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EducationInfoItemTemplate()
    {
        InitializeComponent();
        if (DeviceUtils.IsIOS())
        {
            if (DependencyService.Get<IDeviceInfoService>().GetOsVersionSplitPeriod(0) == Const.OS_VERSION_IOS_15)
            {
                Margin = new Thickness(0, -24, 0, 24);
            }
            DateLabel.SizeChanged += SizeChangedHandler;
        }
        // Pixel width divided by density gives device-independent units; for example, 1170 / 3 =
        // 390.
        var width = DeviceDisplay.Current.MainDisplayInfo.Width / DeviceDisplay.Current.MainDisplayInfo.Density;
        var imageWidth = ParentLayout.ColumnDefinitions[0].Width.Value;
        // Example: 390 − 80 image − 10 − 10 − 8 = 282.
        var labelWidth = width - imageWidth - ParentLayout.Margin.Left - ParentLayout.Margin.Right - TextLayout.Margin.Left;
        TextLayout.WidthRequest = labelWidth;
        DateLabel.WidthRequest = labelWidth;
    }

    /// <summary>
    /// 行の高さ調整
    /// </summary>
    /// <param name="sender">Control</param>
    /// <param name="e">EventArgs</param>
    private void SizeChangedHandler(object sender, EventArgs e)
    {
        // Writing two different values in turn means the property really changes on every date
        // label resize, and it ends at 1.23.
        ContentsLabel.LineHeight = 1.2;
        ContentsLabel.LineHeight = 1.23;
    }
}
