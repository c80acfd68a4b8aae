using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using ParentsApp.Converters;

namespace ParentsApp.Controls;

/// <summary>
/// A row of tabs, one per item of ItemsSource (the item's Name as title, a badge dot while its
/// BadgeNews is not zero). The selected tab is bold and underlined: the first tab with
/// FirstBarColor, the others with BarColor. Tapping another tab selects it and runs ItemSelected
/// with the tapped item, when the command can run.
/// </summary>
public class ChildrenTabbedView : ContentView
{
    private const double TabMinimumWidth = 96;
    private const double BarHeight = 3;
    private const double BadgeSize = 8;

    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChildrenTabbedView), null, propertyChanged: OnItemsSourceChanged);

    public static readonly BindableProperty SelectedItemIndexProperty =
        BindableProperty.Create(nameof(SelectedItemIndex), typeof(int), typeof(ChildrenTabbedView), 0, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((ChildrenTabbedView)b).UpdateSelection());

    public static readonly BindableProperty ItemSelectedProperty =
        BindableProperty.Create(nameof(ItemSelected), typeof(ICommand), typeof(ChildrenTabbedView), null);

    public static readonly BindableProperty BarColorProperty =
        BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(ChildrenTabbedView), Colors.Transparent, propertyChanged: (b, o, n) => ((ChildrenTabbedView)b).UpdateSelection());

    public static readonly BindableProperty FirstBarColorProperty =
        BindableProperty.Create(nameof(FirstBarColor), typeof(Color), typeof(ChildrenTabbedView), Colors.Transparent, propertyChanged: (b, o, n) => ((ChildrenTabbedView)b).UpdateSelection());

    public static readonly BindableProperty BadgeColorProperty =
        BindableProperty.Create(nameof(BadgeColor), typeof(Color), typeof(ChildrenTabbedView), Colors.Red, propertyChanged: (b, o, n) => ((ChildrenTabbedView)b).BuildTabs());

    private readonly HorizontalStackLayout tabsLayout;
    private readonly List<(object Item, Label Title, BoxView Bar)> tabs = new();

    public ChildrenTabbedView()
    {
        tabsLayout = new HorizontalStackLayout { Spacing = 0 };
        Content = new ScrollView
        {
            Orientation = ScrollOrientation.Horizontal,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            Content = tabsLayout
        };
    }

    /// <summary>
    /// タブの一覧（各要素の Name と BadgeNews を表示する）
    /// </summary>
    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// 選択中のタブの位置
    /// </summary>
    public int SelectedItemIndex
    {
        get => (int)GetValue(SelectedItemIndexProperty);
        set => SetValue(SelectedItemIndexProperty, value);
    }

    /// <summary>
    /// タブ選択時に、選択したタブの要素を引数に実行するコマンド
    /// </summary>
    public ICommand ItemSelected
    {
        get => (ICommand)GetValue(ItemSelectedProperty);
        set => SetValue(ItemSelectedProperty, value);
    }

    /// <summary>
    /// 選択中のタブの下線の色（先頭以外）
    /// </summary>
    public Color BarColor
    {
        get => (Color)GetValue(BarColorProperty);
        set => SetValue(BarColorProperty, value);
    }

    /// <summary>
    /// 先頭のタブが選択中のときの下線の色
    /// </summary>
    public Color FirstBarColor
    {
        get => (Color)GetValue(FirstBarColorProperty);
        set => SetValue(FirstBarColorProperty, value);
    }

    /// <summary>
    /// バッジの色
    /// </summary>
    public Color BadgeColor
    {
        get => (Color)GetValue(BadgeColorProperty);
        set => SetValue(BadgeColorProperty, value);
    }

    private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var view = (ChildrenTabbedView)bindable;
        if (oldValue is INotifyCollectionChanged oldCollection)
        {
            oldCollection.CollectionChanged -= view.OnItemsCollectionChanged;
        }

        if (newValue is INotifyCollectionChanged newCollection)
        {
            newCollection.CollectionChanged += view.OnItemsCollectionChanged;
        }

        view.BuildTabs();
    }

    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildTabs();

    private void BuildTabs()
    {
        tabsLayout.Children.Clear();
        tabs.Clear();
        if (ItemsSource == null)
        {
            return;
        }

        foreach (var item in ItemsSource)
        {
            var index = tabs.Count;
            var title = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(16, 0)
            };
            title.SetDynamicResource(StyleProperty, "CommunityTabTextStyle");
            title.SetBinding(Label.TextProperty, "Name");

            var badge = new BoxView
            {
                Color = BadgeColor,
                WidthRequest = BadgeSize,
                HeightRequest = BadgeSize,
                CornerRadius = BadgeSize / 2,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 8, 6, 0)
            };
            badge.SetBinding(IsVisibleProperty, "BadgeNews", converter: new IntToBoolConverter());

            var bar = new BoxView { HeightRequest = BarHeight, VerticalOptions = LayoutOptions.End };

            var tab = new Grid { MinimumWidthRequest = TabMinimumWidth, BindingContext = item };
            tab.Children.Add(title);
            tab.Children.Add(badge);
            tab.Children.Add(bar);
            tab.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnTabTapped(index)) });

            tabsLayout.Children.Add(tab);
            tabs.Add((item, title, bar));
        }

        UpdateSelection();
    }

    private void OnTabTapped(int index)
    {
        var item = tabs[index].Item;
        // While the command cannot run (a switch is in progress), the tap is ignored and the
        // selection stays.
        if (ItemSelected != null && !ItemSelected.CanExecute(item))
        {
            return;
        }

        SelectedItemIndex = index;
        ItemSelected?.Execute(item);
    }

    private void UpdateSelection()
    {
        for (var i = 0; i < tabs.Count; i++)
        {
            var isSelected = i == SelectedItemIndex;
            tabs[i].Title.FontAttributes = isSelected ? FontAttributes.Bold : FontAttributes.None;
            tabs[i].Bar.Color = i == 0 ? FirstBarColor : BarColor;
            tabs[i].Bar.IsVisible = isSelected;
        }
    }
}
