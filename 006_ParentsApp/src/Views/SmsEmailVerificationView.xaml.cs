/*
 * Drives a verification-code page with six entry boxes. On iOS it extends the page into the
 * safe-area insets and enlarges the header row to match. Tapping the container removes focus from
 * every box, and typing in a box moves focus to the next one.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class SmsEmailVerificationView 
{
    public SmsEmailVerificationView()
    {
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (DeviceUtils.IsIOS())
        {
            var bottom = DependencyService.Get<ParentsApp.Services.IDeviceSafeInsetsService>().GetSafeAreaBottom();        
            var top = DependencyService.Get<ParentsApp.Services.IDeviceSafeInsetsService>().GetSafeAreaTop();
            // Negative padding pulls the content under the top and bottom insets, so row 0 grows
            // by the top inset to keep the header clear of the status area.
            Padding = new Thickness(0, -top, 0, -bottom); 
            MainGrid.RowDefinitions[0].Height = Const.HEIGHT_HEADER_WITHOUT_SAFE_AREA + top;
        }
    }
    void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(SmsCode1);
        ControlUtils.LooseFocusFromInputView(SmsCode2);
        ControlUtils.LooseFocusFromInputView(SmsCode3);
        ControlUtils.LooseFocusFromInputView(SmsCode4);
        ControlUtils.LooseFocusFromInputView(SmsCode5);
        ControlUtils.LooseFocusFromInputView(SmsCode6);
    }
    void MoveNext(object sender, TextChangedEventArgs args)
    {
        // Clearing a box leaves focus where it is.
        if(!string.IsNullOrEmpty(args.NewTextValue))
        {
            // The sender must be an Entry inside a Border that sits inside a Grid, or member
            // access on a null cast throws.
            var child = (((sender as Entry)!.Parent as Border)!.Parent as Grid)!.Children;
            var current_index = child.IndexOf((((sender as Entry)!.Parent as Border)!));
            // With six children, the box at index 5 gives next_index 0, so focus wraps to the
            // first box.
            var next_index = current_index + 1 >= child.Count ? 0 : current_index  + 1;
            ((child.ElementAt(next_index) as Border)!.Content as Entry)!.Focus();        
        }
    }
}
