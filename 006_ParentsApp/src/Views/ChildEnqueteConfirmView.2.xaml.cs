using ParentsApp.Resources;
using ParentsApp.Services;
using ParentsApp.ViewModels;
using AppsFlyerSDK;
using Newtonsoft.Json;
using System.Text.Json;
using CalriZa;

namespace ParentsApp.Views;

public partial class ChildEnqueteConfirmView : ContentPage
{
    /// <summary>
    /// The constructor is empty, so no XAML components are initialized here.
    /// </summary>
    public ChildEnqueteConfirmView()
    {
    }
}
