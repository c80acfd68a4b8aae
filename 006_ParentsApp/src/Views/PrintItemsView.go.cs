using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
    private sealed partial class go
    {
    }
}
