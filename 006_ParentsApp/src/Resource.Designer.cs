using Microsoft.Maui.Controls;
namespace ParentsApp {
    public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant {
    }
}
