/*
 * Code-behind for a MAUI page whose constructor builds the layout declared in its XAML.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using ParentsApp.ViewModels.Base;
using Mopups.Pages;
using Mopups.Services;

namespace ParentsApp.Views.Home.Modal;

public partial class CourseRegistrationView : ContentPage
{
    public CourseRegistrationView()
    {
        // Without this call, the controls declared in the XAML are never created.
        InitializeComponent();
    }
}
