using ParentsApp.ViewModels;
using ParentsApp.Resources.Strings;
using ParentsApp.Helpers;
using ParentsAppCore;
using ParentsApp.Services;

namespace ParentsApp.Views;

public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
}
