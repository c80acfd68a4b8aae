/*
 * Code-behind for a MAUI content page whose layout comes from its companion XAML; it only loads
 * that markup when constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.CodeDom.Compiler;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using MauiApplication = Microsoft.Maui.Controls.Application;

namespace ParentsApp.Views
{
    public partial class CommentPrefectureSearchView : ContentPage
    {
        public CommentPrefectureSearchView()
        {
            // Builds the controls declared in the XAML; named elements stay unset until this call
            // runs.
            InitializeComponent ();
        }
    }
}
