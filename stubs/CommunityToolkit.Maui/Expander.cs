// Stand-in for CommunityToolkit.Maui (not served here): the Expander control, its event
// arguments, the XAML namespace and UseMauiCommunityToolkit, as the app calls them.
using CommunityToolkit.Maui.Core;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public class ExpandedChangedEventArgs : EventArgs
    {
        public ExpandedChangedEventArgs(bool isExpanded) => IsExpanded = isExpanded;

        public bool IsExpanded { get; }
    }
}

namespace CommunityToolkit.Maui.Views
{
    /// <summary>
    /// Shows its Header, and its Content below it while expanded; tapping the header toggles.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : ContentView
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(IView), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).OnHeaderChanged(n as View));

        public static readonly new BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(IView), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).Layout());

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Expander)b).OnExpandedChanged());

        private readonly VerticalStackLayout stack = new();

        public Expander()
        {
            base.Content = stack;
        }

        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        public IView Header
        {
            get => (IView)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public new IView Content
        {
            get => (IView)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        private void OnHeaderChanged(View header)
        {
            if (header != null)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => IsExpanded = !IsExpanded;
                header.GestureRecognizers.Add(tap);
            }
            Layout();
        }

        private void OnExpandedChanged()
        {
            Layout();
            ExpandedChanged?.Invoke(this, new ExpandedChangedEventArgs(IsExpanded));
        }

        private void Layout()
        {
            stack.Clear();
            if (Header != null)
            {
                stack.Add(Header);
            }
            if (IsExpanded && Content != null)
            {
                stack.Add(Content);
            }
        }
    }
}
