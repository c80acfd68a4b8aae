using Microsoft.Maui.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class EducationInfoSearchView : ContentPage
{
}
