using Microsoft.Maui.Controls;
using ParentsApp.Helpers;
using ParentsApp.Model.ApiGatewayHelpers;

namespace ParentsApp.Views
{
    [XamlFilePath("Views/PrintRegistEditView.xaml")]
    public partial class PrintRegistEditView : ContentPage
    {
    }
}
