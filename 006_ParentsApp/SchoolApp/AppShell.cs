using ParentsApp.Pages;
using ParentsApp.Pages.messages;
using Xamarin.Forms;

namespace ParentsApp
{
    /// <summary>
    /// The shell LoadPage opens after sign-in: the dashboard first, the other top-level pages in
    /// the flyout.
    /// </summary>
    public class AppShell : Shell
    {
        public AppShell()
        {
            FlowDirection = FlowDirection.RightToLeft;
            Items.Add(new ShellContent { Title = "الرئيسية", ContentTemplate = new DataTemplate(typeof(HomePage)) });
            Items.Add(new ShellContent { Title = "حسابي", ContentTemplate = new DataTemplate(typeof(ProfilePage)) });
            Items.Add(new ShellContent { Title = "المتابعين", ContentTemplate = new DataTemplate(typeof(MembersPage)) });
            Items.Add(new ShellContent { Title = "تحديد للارسال", ContentTemplate = new DataTemplate(typeof(SelectContactPage)) });
            Items.Add(new ShellContent { Title = "الاعدادات", ContentTemplate = new DataTemplate(typeof(SettingsPage)) });
            Items.Add(new ShellContent { Title = "عن التطبيق", ContentTemplate = new DataTemplate(typeof(AboutUsPage)) });
        }
    }
}
