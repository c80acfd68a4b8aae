/*
 * Code-behind for a MAUI content view whose constructor only loads its XAML layout.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using ParentsApp.ViewModels.Home.NoticeArea;

namespace ParentsApp.Views.Home.NoticeArea;

public partial class HomeNoticeAreaView : ContentView
{
    public HomeNoticeAreaView()
    {
        // Builds the XAML-declared children; without it the view shows nothing.
        InitializeComponent();
    }
}
