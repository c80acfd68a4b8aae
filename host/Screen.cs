using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls.Internals;
using Mopups.Services;

namespace ParentsApp.Host;

/// <summary>
/// The device's screen and touch: prints the page on top (its type, title, and the visible texts,
/// entries, switches and buttons or tappable items, numbered) and performs taps, typing and the
/// back key on the numbered items. Runs on the UI thread.
/// </summary>
public sealed class Screen
{
    private static readonly PropertyInfo IsPlatformEnabled =
        typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

    private static readonly MethodInfo SendTapped =
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance);

    private static readonly MethodInfo NotifyRowTapped =
        typeof(ListView).GetMethod("NotifyRowTapped", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, [typeof(int), typeof(Cell)]);

    private readonly Window window;
    private readonly List<Action<string>> actions = new();
    private readonly List<Element> targets = new();
    private readonly Dictionary<(Element, object), View> itemViews = new();

    /// <summary>
    /// How many rows, from the top, the user has scrolled into view in each ListView or
    /// CollectionView, with the items source they are rows of.
    /// </summary>
    private readonly Dictionary<Element, (IEnumerable source, int rows)> rowsInView = new();

    public Screen(Window window)
    {
        this.window = window;
    }

    /// <summary>
    /// An alert or action sheet the app is waiting on; it covers the page until answered.
    /// </summary>
    public Dialog Pending { get; set; }

    /// <summary>
    /// The page the user sees: the top popup, else the top modal, else the current page of the
    /// main navigation; a tabbed page shows its selected tab.
    /// </summary>
    public Page TopPage
    {
        get
        {
            var popups = MopupService.Instance.PopupStack;
            if (popups.Count > 0)
            {
                return popups[^1];
            }
            var page = window.Navigation.ModalStack.LastOrDefault() ?? window.Page;
            return Current(page);
        }
    }

    private static Page Current(Page page)
    {
        while (true)
        {
            switch (page)
            {
                case NavigationPage navigation when navigation.CurrentPage != null:
                    page = navigation.CurrentPage;
                    break;
                case TabbedPage tabbed when tabbed.CurrentPage != null:
                    return tabbed;
                default:
                    return page;
            }
        }
    }

    /// <summary>
    /// Marks every page as shown on a platform, so that the app's alerts and action sheets are
    /// delivered instead of waiting for a platform view.
    /// </summary>
    public static void EnablePlatform(Element element)
    {
        if (element is Page page && !(bool)IsPlatformEnabled.GetValue(page))
        {
            IsPlatformEnabled.SetValue(page, true);
        }
    }

    /// <summary>
    /// Marks every page in the window (root, navigation and modal stacks, tabs) as shown.
    /// </summary>
    public void EnablePlatformForAllPages()
    {
        void Enable(Page page)
        {
            if (page == null)
            {
                return;
            }
            EnablePlatform(page);
            switch (page)
            {
                case NavigationPage navigation:
                    foreach (var child in navigation.Navigation.NavigationStack)
                    {
                        Enable(child);
                    }
                    break;
                case TabbedPage tabbed:
                    foreach (var child in tabbed.Children)
                    {
                        Enable(child);
                    }
                    break;
            }
        }
        Enable(window.Page);
        foreach (var modal in window.Navigation.ModalStack)
        {
            Enable(modal);
        }
    }

    public string Render()
    {
        actions.Clear();
        targets.Clear();
        var text = new StringBuilder();
        if (!window.IsActivated)
        {
            // The app's activity is not in front: the home screen or another app is.
            return "== (the app is in the background)\n";
        }
        if (Pending != null)
        {
            text.AppendLine($"== {Pending.Kind}: {Pending.Title}");
            if (!string.IsNullOrEmpty(Pending.Message))
            {
                text.AppendLine(Pending.Message);
            }
            foreach (var (label, result) in Pending.Choices)
            {
                text.AppendLine($"[{Add(_ => Answer(result))}] {label}");
            }
            return text.ToString();
        }

        var page = TopPage;
        if (page == null)
        {
            return "== (no page)\n";
        }
        EnablePlatform(page);
        text.AppendLine($"== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : $" \"{page.Title}\"")}");
        if (page is TabbedPage tabbed)
        {
            var tabs = tabbed.Children.Select(child =>
                $"[{Add(_ => tabbed.CurrentPage = child)}] {child.Title}{(child == tabbed.CurrentPage ? "*" : "")}");
            text.AppendLine("tabs: " + string.Join("  ", tabs));
            EnablePlatform(tabbed.CurrentPage);
            Walk(tabbed.CurrentPage, text, 0);
        }
        else
        {
            // The navigation bar above a page of a navigation page shows the page's title view.
            if (page.Parent is NavigationPage && NavigationPage.GetHasNavigationBar(page) && NavigationPage.GetTitleView(page) is { } titleView)
            {
                Walk(titleView, text, 0);
            }
            Walk(page, text, 0);
        }
        return text.ToString();
    }

    public string Tap(int number) => Act(number, null);

    public string Type(int number, string value) => Act(number, value);

    private string Act(int number, string value)
    {
        if (number < 1 || number > actions.Count)
        {
            return $"[host] no item {number}";
        }
        actions[number - 1](value);
        return null;
    }

    /// <summary>
    /// The Android back key: on the app's screen it answers a dialog with its cancel choice or
    /// closes the top popup; else Android sends it to what is in front (the app's activity, whose
    /// OnBackPressed handles it, or another app).
    /// </summary>
    public string Back()
    {
        if (window.IsActivated && Pending != null)
        {
            Answer(Pending.CancelResult);
            return null;
        }
        var popups = MopupService.Instance.PopupStack;
        if (window.IsActivated && popups.Count > 0)
        {
            MopupService.Instance.RemovePageAsync(popups[^1]);
            return null;
        }
        new Android.App.Instrumentation().SendKeyDownUpSync(Android.Views.Keycode.Back);
        return null;
    }

    private void Answer(object result)
    {
        var dialog = Pending;
        Pending = null;
        dialog.Complete(result);
    }

    /// <summary>
    /// Scrolls the list that holds item N (the app's virtual list, a ListView or a CollectionView)
    /// one row toward it; false once the item is in view, or when it is in no such list.
    /// </summary>
    public bool ScrollToward(int number)
    {
        var target = number >= 1 && number <= targets.Count ? targets[number - 1] : null;
        var list = target;
        while (list != null && list is not (VirtualListView or ListView or CollectionView))
        {
            list = list.Parent;
        }
        switch (list)
        {
            case VirtualListView virtualList:
                return virtualList.ScrollToward(target);
            case ListView listView:
                // The row's cell comes into view and raises ItemAppearing, as the platform's list does.
                return ScrollRows(listView, listView.ItemsSource, 1, target, (items, row) => listView.SendCellAppearing((Cell)Cell(listView, items[row]).Parent));
            case CollectionView collection:
                // The list reports its scrolling with the items in view, from the top down to the new row.
                var span = collection.ItemsLayout is GridItemsLayout grid ? grid.Span : 1;
                return ScrollRows(collection, collection.ItemsSource, span, target, (items, row) =>
                {
                    var last = Math.Min((row + 1) * span, items.Count) - 1;
                    collection.SendScrolled(new ItemsViewScrolledEventArgs { FirstVisibleItemIndex = 0, CenterItemIndex = last / 2, LastVisibleItemIndex = last });
                });
            default:
                return false;
        }
    }

    /// <summary>
    /// Brings the list's next row (of span items) into view, unless the row that holds the element
    /// already is. No row is in view until the user scrolls; the list keeps its position when its
    /// items change, and a new items source shows from its first row.
    /// </summary>
    private bool ScrollRows(Element list, IEnumerable source, int span, Element target, Action<List<object>, int> appear)
    {
        var items = source?.Cast<object>().ToList() ?? [];
        var index = items.FindIndex(item => itemViews.TryGetValue((list, item), out var view) && Holds(view, target));
        var (shown, inView) = rowsInView.GetValueOrDefault(list);
        inView = shown == source ? Math.Min(inView, (items.Count + span - 1) / span) : 0;
        var scrolls = index >= inView * span;
        rowsInView[list] = (source, scrolls ? inView + 1 : inView);
        if (scrolls)
        {
            appear(items, inView);
        }
        return scrolls;
    }

    private static bool Holds(Element view, Element element)
    {
        for (var parent = element; parent != null; parent = parent.Parent)
        {
            if (parent == view)
            {
                return true;
            }
        }
        return false;
    }

    private int Add(Action<string> action, Element target = null)
    {
        actions.Add(action);
        targets.Add(target);
        return actions.Count;
    }

    private void Walk(Element element, StringBuilder text, int depth)
    {
        if (element is VisualElement visual && !visual.IsVisible)
        {
            return;
        }
        var indent = new string(' ', depth * 2);
        if (element is View view && Tappable(view) is { } tap)
        {
            // A disabled view, or one in a disabled parent (IsEnabled follows the parent's), takes no tap.
            text.AppendLine($"{indent}[{Add(_ => { if (view.IsEnabled) tap(); }, view)}] > {Summary(view)}{(view.IsEnabled ? "" : " (disabled)")}");
            depth++;
            indent += "  ";
        }

        switch (element)
        {
            case Label label:
                var labelText = label.FormattedText?.ToString() ?? label.Text;
                if (!string.IsNullOrWhiteSpace(labelText))
                {
                    text.AppendLine(indent + labelText.Replace("\n", " ") + (label.FontAttributes.HasFlag(FontAttributes.Bold) ? " (bold)" : ""));
                }
                return;
            case Button button:
                text.AppendLine($"{indent}[{Add(_ => Click(button))}] (button) {button.Text}{(button.IsEnabled ? "" : " (disabled)")}");
                return;
            case ImageButton imageButton:
                text.AppendLine($"{indent}[{Add(_ => { if (imageButton.IsEnabled) ((IButton)imageButton).Clicked(); })}] (image button) {Source(imageButton.Source)}{(imageButton.IsEnabled ? "" : " (disabled)")}");
                return;
            case Entry entry:
                text.AppendLine($"{indent}[{Add(v => SetText(entry, v))}] (entry{Id(entry)}) {entry.Placeholder}: \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\"");
                return;
            case Editor editor:
                text.AppendLine($"{indent}[{Add(v => SetText(editor, v))}] (editor{Id(editor)}) {editor.Placeholder}: \"{editor.Text}\"");
                return;
            case SearchBar search:
                text.AppendLine($"{indent}[{Add(v => { search.Text = v ?? ""; search.OnSearchButtonPressed(); })}] (search) {search.Placeholder}: \"{search.Text}\"");
                return;
            case Switch toggle:
                text.AppendLine($"{indent}[{Add(_ => toggle.IsToggled = !toggle.IsToggled)}] (switch) {(toggle.IsToggled ? "on" : "off")}");
                return;
            case CheckBox check:
                text.AppendLine($"{indent}[{Add(_ => check.IsChecked = !check.IsChecked)}] (checkbox) {(check.IsChecked ? "on" : "off")}");
                return;
            case RadioButton radio:
                text.AppendLine($"{indent}[{Add(_ => radio.IsChecked = true)}] (radio) {(radio.IsChecked ? "(o)" : "( )")} {radio.Content}");
                return;
            case Picker picker:
                var choices = picker.Items.ToList();
                text.AppendLine($"{indent}[{Add(v => picker.SelectedIndex = PickIndex(choices, v))}] (picker) \"{(picker.SelectedIndex >= 0 && picker.SelectedIndex < choices.Count ? choices[picker.SelectedIndex] : "")}\" of: {string.Join(" / ", choices)}");
                return;
            case DatePicker date:
                text.AppendLine($"{indent}[{Add(v => date.Date = DateTime.Parse(v))}] (date) {date.Date:yyyy-MM-dd}");
                return;
            case TimePicker time:
                text.AppendLine($"{indent}[{Add(v => time.Time = TimeSpan.Parse(v))}] (time) {time.Time}");
                return;
            case ParentsApp.Views.CustomCamera.CameraPreview camera:
                // The camera's preview, in place of its Android renderer: the shutter takes the
                // picture that PARENTSAPP_PHOTO names.
                if (camera.CameraViewModelForCustomRenderer.IsPreviewVisible)
                {
                    text.AppendLine($"{indent}[{Add(_ => TakePhoto())}] (camera) shutter");
                }
                return;
            case ParentsApp.Controls.HybridWebView hybrid when hybrid.Source == null:
                // What the Android renderer loads: the app's page among its assets.
                text.AppendLine($"{indent}(web) file:///android_asset/Content/{hybrid.Uri}");
                return;
            case WebView web:
                text.AppendLine($"{indent}(web) {Source(web.Source)}");
                return;
            case ListView list:
                WalkItems(list, list.ItemsSource, text, depth, (item, index) => Cell(list, item), (item, index) => NotifyRowTapped.Invoke(list, [index, null]));
                return;
            case ItemsView items:
                var selectable = items as SelectableItemsView;
                WalkItems(items, items.ItemsSource, text, depth, (item, index) => ItemView(items, item, index),
                    selectable == null || selectable.SelectionMode == Microsoft.Maui.Controls.SelectionMode.None ? null : (item, index) => selectable.SelectedItem = item);
                return;
        }

        foreach (var child in Children(element))
        {
            Walk(child, text, depth);
        }
    }

    private void WalkItems(Element owner, IEnumerable source, StringBuilder text, int depth, Func<object, int, View> view, Action<object, int> select)
    {
        var index = 0;
        foreach (var item in source?.Cast<object>() ?? [])
        {
            var itemView = view(item, index);
            if (select != null)
            {
                var at = index;
                text.AppendLine($"{new string(' ', depth * 2)}[{Add(_ => select(item, at), itemView)}] - item {index + 1}");
            }
            else if (owner is CarouselView carousel)
            {
                // The carousel shows its current item; the others are beside it, off the screen.
                text.AppendLine($"{new string(' ', depth * 2)}- item {index + 1}{(Equals(item, carousel.CurrentItem) ? " (shown)" : "")}");
            }
            if (itemView != null)
            {
                Walk(itemView, text, depth + 1);
            }
            index++;
        }
    }

    /// <summary>
    /// Makes (once) the view of an item from the items view's template, as the platform list would.
    /// </summary>
    private View ItemView(ItemsView owner, object item, int index)
    {
        if (!itemViews.TryGetValue((owner, item), out var view))
        {
            var template = owner.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, owner) : owner.ItemTemplate;
            var content = template?.CreateContent();
            view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            owner.AddLogicalChild(view);
            itemViews[(owner, item)] = view;
        }
        return view;
    }

    private View Cell(ListView owner, object item)
    {
        if (!itemViews.TryGetValue((owner, item), out var view))
        {
            var template = owner.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, owner) : owner.ItemTemplate;
            var content = template?.CreateContent();
            view = content switch
            {
                ViewCell cell => cell.View,
                TextCell cell => new Label { Text = cell.Text },
                View v => v,
                _ => new Label { Text = item?.ToString() }
            };
            if (content is BindableObject bindable)
            {
                bindable.BindingContext = item;
            }
            view.BindingContext = item;
            if (content is Element cellElement)
            {
                owner.AddLogicalChild(cellElement);
            }
            itemViews[(owner, item)] = view;
        }
        return view;
    }

    private static IEnumerable<Element> Children(Element element)
    {
        return element switch
        {
            ContentPage page => page.Content == null ? [] : [page.Content],
            ScrollView scroll => scroll.Content == null ? [] : [scroll.Content],
            ContentView content => content.Content == null ? [] : [content.Content],
            Border border => border.Content == null ? [] : [border.Content],
            Layout layout => layout.Children.OfType<Element>(),
            IVisualTreeElement tree => tree.GetVisualChildren().OfType<Element>(),
            _ => []
        };
    }

    /// <summary>
    /// What a tap on a view does: its tap gestures' Tapped events and commands, or the click of
    /// the app's own tap controls.
    /// </summary>
    private static Action Tappable(View view)
    {
        // The app's tappable controls get the platform's click through OnTap.
        switch (view)
        {
            case ParentsApp.Controls.TapContentView tapContent:
                return tapContent.OnTap;
            case ParentsApp.Controls.TapBorder tapBorder:
                return tapBorder.OnTap;
            case ParentsApp.Controls.LongTapFrame frame:
                return frame.OnClick;
        }
        var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired <= 1).ToList();
        if (taps.Count == 0)
        {
            return null;
        }
        return () =>
        {
            foreach (var tap in taps)
            {
                SendTapped.Invoke(tap, [view, null]);
            }
        };
    }

    private static string Summary(View view)
    {
        var texts = new List<string>();
        var images = new List<string>();
        void Collect(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            if (element is Label label && !string.IsNullOrWhiteSpace(label.FormattedText?.ToString() ?? label.Text))
            {
                texts.Add((label.FormattedText?.ToString() ?? label.Text).Replace("\n", " "));
            }
            if (element is Image image && Source(image.Source) is { Length: > 0 } source)
            {
                images.Add(source);
            }
            foreach (var child in Children(element))
            {
                Collect(child);
            }
        }
        Collect(view);
        // An area without text shows its picture.
        return (texts.Count > 0 ? texts[0] : images.Count > 0 ? images[0] : view.GetType().Name) + Id(view);
    }

    private static string Id(Element element) => string.IsNullOrEmpty(element.AutomationId) ? "" : " " + element.AutomationId;

    private static void Click(Button button)
    {
        if (button.IsEnabled)
        {
            ((IButton)button).Clicked();
        }
    }

    private static void SetText(InputView input, string value)
    {
        input.Text = value ?? string.Empty;
        if (input is Entry entry)
        {
            ((IEntry)entry).Completed();
        }
    }

    /// <summary>
    /// Saves the picture as a new file in the app's cache and hands it to the camera view model
    /// as the Android camera does after a shot.
    /// </summary>
    private static void TakePhoto()
    {
        var picture = Environment.GetEnvironmentVariable("PARENTSAPP_PHOTO");
        if (string.IsNullOrEmpty(picture))
        {
            Console.WriteLine("[host] the camera has no picture: set PARENTSAPP_PHOTO");
            return;
        }
        var path = Path.Combine(FileSystem.CacheDirectory, $"camera_{DateTime.Now:yyyyMMddHHmmssfff}{Path.GetExtension(picture)}");
        File.Copy(picture, path);
        WeakReferenceMessenger.Default.Send(new ParentsApp.Models.Messenger.CapturedPhotoTagByCameraMessage(new ParentsApp.Models.Print.PhotoData { filePath = path }));
    }

    private static int PickIndex(List<string> items, string value)
    {
        var index = items.IndexOf(value);
        return index >= 0 ? index : int.TryParse(value, out var number) ? number - 1 : -1;
    }

    private static string Source(object source)
    {
        return source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            UrlWebViewSource url => url.Url,
            HtmlWebViewSource html => "html: " + (html.Html?.Length > 60 ? html.Html[..60] + "..." : html.Html),
            _ => source?.ToString()
        };
    }
}

/// <summary>
/// An alert, action sheet or prompt the app waits on.
/// </summary>
public sealed class Dialog
{
    public string Kind { get; init; }
    public string Title { get; init; }
    public string Message { get; init; }
    public List<(string label, object result)> Choices { get; init; } = new();
    public object CancelResult { get; init; }
    public Action<object> Complete { get; init; }
}
