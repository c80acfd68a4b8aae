using Microsoft.Maui.Controls;
using ParentsApp.Helpers;

namespace ParentsApp.Views
{
    public partial class PrintRegistEditView : ContentPage
    {
    }
}
