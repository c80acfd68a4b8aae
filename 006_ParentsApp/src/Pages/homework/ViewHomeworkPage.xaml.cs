using ParentsApp.Focus;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ParentsApp.Models;
using ParentsApp.Helpers;
using ParentsApp.Pages.MessagesPage;
using Newtonsoft.Json;
using PagingExample;
using ParentsApp.Services;
using ImageViewing.AttachmentForHomework;
using ImageViewing;

namespace ParentsApp.Pages.homework
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewHomeworkPage : ContentPage
    {
        /// <summary>
        /// Read-only detail view; every row binds to a property of the given homework, so a null
        /// one leaves all four values blank.
        /// </summary>
        public ViewHomeworkPage(Homework homework)
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML bindings resolve against this homework.
            BindingContext = homework;
        }
    }
}
