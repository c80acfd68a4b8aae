// Stand-in for Mopups (not served here): a popup page is a ContentPage kept on a popup stack
// over the current page; the host shows the top of MopupService.Instance.PopupStack first.
using Mopups.Pages;

namespace Mopups.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty HasKeyboardOffsetProperty =
            BindableProperty.Create(nameof(HasKeyboardOffset), typeof(bool), typeof(PopupPage), true);

        public bool HasKeyboardOffset
        {
            get => (bool)GetValue(HasKeyboardOffsetProperty);
            set => SetValue(HasKeyboardOffsetProperty, value);
        }

        /// <summary>
        /// How the popup comes in and goes out; there is no screen here, so it is only kept.
        /// </summary>
        public Mopups.Interfaces.IPopupAnimation Animation { get; set; }

        internal void SendAppearingToPopup() => OnAppearing();

        internal void SendDisappearingToPopup() => OnDisappearing();
    }
}

namespace Mopups.Interfaces
{
    public interface IPopupAnimation
    {
    }

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Mopups.Animations
{
    public class FadeAnimation : Mopups.Interfaces.IPopupAnimation
    {
        public uint DurationIn { get; set; }

        public uint DurationOut { get; set; }
    }
}

namespace Mopups.Services
{
    using Mopups.Interfaces;

    public class MopupService : IPopupNavigation
    {
        private static readonly MopupService instance = new();
        private readonly List<PopupPage> popupStack = new();

        public static IPopupNavigation Instance => instance;

        public IReadOnlyList<PopupPage> PopupStack => popupStack;

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            page.Parent ??= Application.Current;
            popupStack.Add(page);
            page.SendAppearingToPopup();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            return popupStack.Count == 0 ? Task.CompletedTask : RemovePageAsync(popupStack[^1], animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (popupStack.Count > 0)
            {
                await PopAsync(animate);
            }
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (popupStack.Remove(page))
            {
                page.SendDisappearingToPopup();
            }
            return Task.CompletedTask;
        }
    }
}

namespace Mopups.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder) => builder;
    }
}
