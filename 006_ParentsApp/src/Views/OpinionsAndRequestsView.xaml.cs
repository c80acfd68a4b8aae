/*
 * Builds the opinions-and-requests entry page in code. It has a title bar, notices with tappable
 * links, a three-option category picker, a text editor and a confirm button, all bound to the view
 * model by property paths. InitializeComponent first adds local styles, then creates each control,
 * taking colors, styles and converters from FindResource. Tapping the header or body background
 * takes focus from the editor. Tapping confirm is guarded by the view model's IsTapped flag and
 * then awaits navigation to the confirmation step.
 */
using Microsoft.Maui.Controls.Shapes;
using ParentsApp.Behaviors;
using ParentsApp.Controls;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using System.Diagnostics.CodeAnalysis;

namespace ParentsApp.Views;

public partial class OpinionsAndRequestsView : ContentPage
{
    /// <summary>
    /// These fields are assigned only in InitializeComponent; ContentsEditor is read again by both
    /// tap handlers.
    /// </summary>
    private Grid Header;
    private ScrollView scrollview1;
    private Grid MainGrid;
    private VerticalStackLayout Page;
    private Label selectCategory;
    private Label ContentsLabel;
    private Editor ContentsEditor;

    public OpinionsAndRequestsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// 入力欄以外をタップしたら入力フォームのフォーカスを外す
    /// </summary>
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        Common.ControlUtils.LooseFocusFromInputView(ContentsEditor);
    }

    /// <summary>
    /// 確認ボタン押下で、入力内容を確かめて確認画面へ進む
    /// </summary>
    private async void ConfirmButtonTap(object sender, TappedEventArgs e)
    {
        // A tap is ignored when the binding context is not the expected view model or a previous
        // tap is still being handled, so quick double taps do not navigate twice.
        if (BindingContext is not OpinionsAndRequestsViewModel viewModel || viewModel.IsTapped)
        {
            return;
        }

        // The flag stays set for the whole awaited navigation and is cleared only once it returns.
        viewModel.IsTapped = true;
        Common.ControlUtils.LooseFocusFromInputView(ContentsEditor);
        await viewModel.NavigateToConfirmOpinionsAndRequestsAsync();
        viewModel.IsTapped = false;
    }

    /// <summary>
    /// Tells nullable analysis that all seven fields are assigned here, so the constructor
    /// satisfies the non-null field check.
    /// </summary>
    [MemberNotNull(nameof(Header), nameof(scrollview1), nameof(MainGrid), nameof(Page), nameof(selectCategory), nameof(ContentsLabel), nameof(ContentsEditor))]
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary();

        var headerBarTitleStyle = new Style(typeof(Label));
        headerBarTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 15d });
        headerBarTitleStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
        headerBarTitleStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
        headerBarTitleStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
        Resources.Add("HeaderBarTitle", headerBarTitleStyle);

        var borderStyle = new Style(typeof(Border));
        borderStyle.BasedOn = (Style)FindResource("AccountSettingBorderStyle");
        Resources.Add(borderStyle);

        var categoryStyle = new Style(typeof(StackLayout));
        categoryStyle.Setters.Add(new Setter { Property = StackBase.SpacingProperty, Value = 12d });
        Resources.Add("Category", categoryStyle);

        var nicknameStyle = new Style(typeof(Label));
        nicknameStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
        nicknameStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
        nicknameStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("BlackColor") });
        Resources.Add("Nickname", nicknameStyle);

        var valueStyle = new Style(typeof(Label));
        valueStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 13d });
        valueStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("VeryVeryLightGrayColor") });
        Resources.Add("ValueStyle", valueStyle);

        SetValue(ViewModelLocator.AutoWireViewModelProperty, true);
        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
        NavigationPage.SetHasNavigationBar(this, true);
        NavigationPage.SetBackButtonTitle(this, "");
        NavigationPage.SetHasBackButton(this, false);
        this.SetAppThemeColor(BackgroundColorProperty,
            (Color)FindResource("LightPageBackgroundColor"),
            (Color)FindResource("DarkPageBackgroundColor"));

        // Title bar
        Header = new Grid
        {
            HeightRequest = 50,
            BackgroundColor = (Color)FindResource("WhiteColor"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
        };
        var headerTap = new TapGestureRecognizer();
        headerTap.Tapped += Container_Tapped;
        Header.GestureRecognizers.Add(headerTap);
        Header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        Header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
        Header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var backArea = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(backArea, 0);
        var backButton = new ImageButton
        {
            Source = ImageSource.FromFile("header_back.png"),
            BackgroundColor = Colors.Transparent,
            WidthRequest = 24,
            HeightRequest = 24,
            Aspect = Aspect.AspectFit,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
        };
        backButton.SetBinding(ImageButton.CommandProperty, "BackPageCommand");
        backArea.Children.Add(backButton);
        Header.Children.Add(backArea);

        var titleArea = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(titleArea, 1);
        titleArea.Children.Add(new Label
        {
            Text = "ご意見・ご要望",
            FontSize = 14,
            FontAttributes = FontAttributes.Bold,
            TextColor = (Color)FindResource("BlackColor"),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
        });
        Header.Children.Add(titleArea);

        var rightArea = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(rightArea, 2);
        Header.Children.Add(rightArea);

        NavigationPage.SetTitleView(this, Header);

        // Body
        scrollview1 = new ScrollView { BackgroundColor = (Color)FindResource("HomeBgColor") };

        MainGrid = new Grid();
        var mainTap = new TapGestureRecognizer();
        mainTap.Tapped += Container_Tapped;
        MainGrid.GestureRecognizers.Add(mainTap);

        Page = new VerticalStackLayout
        {
            Margin = new Thickness(24, 0, 24, 0),
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
        };

        // Notice
        var noticeGrid = new Grid { Margin = new Thickness(0, 32, 0, 0) };
        var noticeLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.Black,
            FontSize = 13,
            LineHeight = 1.2,
            Text = "こちらのフォームは受付専用となっています。\n信は行っていませんのであらかじめご了承ください。",
        };
        var noticeText = new FormattedString();
        noticeText.Spans.Add(new Span { Text = "こちらのフォームは受付専用となっています。", FontAttributes = FontAttributes.Bold });
        noticeText.Spans.Add(new Span { Text = "\n" });
        noticeText.Spans.Add(new Span { Text = "返信は行っていませんのであらかじめご了承ください。", FontAttributes = FontAttributes.Bold });
        noticeLabel.FormattedText = noticeText;
        noticeGrid.Children.Add(noticeLabel);
        Page.Children.Add(noticeGrid);

        // Links
        var linkTextDecorations = DeviceInfo.Platform == DevicePlatform.Android ? TextDecorations.Underline : TextDecorations.None;

        var linksGrid = new Grid { Margin = new Thickness(0, 10, 0, 28) };
        linksGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        linksGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var contactLabel = new PartialLinkEventLabel
        {
            Margin = new Thickness(0, 0, 0, 0),
            TextColor = Colors.Black,
            FontSize = 11,
            LineHeight = 1.3,
        };
        Grid.SetRow(contactLabel, 0);
        contactLabel.SetValue(PartialLinkEventLabel.LinkTextProperty, "お問い合わせページ");
        contactLabel.SetBinding(PartialLinkEventLabel.LinkTextTapCommandProperty, "NavigateToContactPageCommand");
        var contactText = new FormattedString();
        contactText.Spans.Add(new Span { Text = "オペレーターからの返信を求められる場合には、" });
        contactText.Spans.Add(new Span { Text = "\n" });
        contactText.Spans.Add(new Span { Text = "お手数ですが" });
        contactText.Spans.Add(new Span
        {
            Text = "お問い合わせページ",
            TextColor = (Color)FindResource("ZenviliaBlue"),
            TextDecorations = linkTextDecorations,
        });
        contactText.Spans.Add(new Span { Text = "からお問い合わせください。" });
        contactLabel.FormattedText = contactText;
        linksGrid.Children.Add(contactLabel);

        var questionLabel = new PartialLinkEventLabel
        {
            Margin = new Thickness(0, 3, 0, 0),
            TextColor = Colors.Black,
            FontSize = 11,
            LineHeight = 1.3,
        };
        Grid.SetRow(questionLabel, 1);
        questionLabel.SetValue(PartialLinkEventLabel.LinkTextProperty, "よくあるご質問");
        questionLabel.SetBinding(PartialLinkEventLabel.LinkTextTapCommandProperty, "NavigateToQuestionPageCommand");
        var questionText = new FormattedString();
        questionText.Spans.Add(new Span { Text = "アプリの利用方法に関してご不明点がある場合、" });
        questionText.Spans.Add(new Span { Text = "\n" });
        questionText.Spans.Add(new Span
        {
            Text = "よくあるご質問",
            TextColor = (Color)FindResource("ZenviliaBlue"),
            TextDecorations = linkTextDecorations,
        });
        questionText.Spans.Add(new Span { Text = "をご確認ください。" });
        questionLabel.FormattedText = questionText;
        linksGrid.Children.Add(questionLabel);
        Page.Children.Add(linksGrid);

        // Category heading
        var categoryHeading = new Grid { Margin = new Thickness(0, 0, 0, 12) };
        categoryHeading.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        categoryHeading.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        selectCategory = new Label
        {
            Text = "種別",
            FontAttributes = FontAttributes.Bold,
            TextColor = (Color)FindResource("BlackColor"),
            FontSize = 12,
        };
        Grid.SetColumn(selectCategory, 0);
        categoryHeading.Children.Add(selectCategory);
        categoryHeading.Children.Add(CreateRequiredMark(1));
        Page.Children.Add(categoryHeading);

        // Category selection
        var categoryGrid = new Grid { Margin = new Thickness(0, 0, 0, 12) };
        categoryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        categoryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var categoryBorder = new Border
        {
            BackgroundColor = Colors.White,
            HeightRequest = 136,
        };
        Grid.SetRow(categoryBorder, 0);
        categoryBorder.SetBinding(Border.StrokeProperty, new Binding("Category.IsValid", converter: (IValueConverter)FindResource("EntryBorderColorConverter")));
        categoryBorder.Style = (Style)FindResource("CustomEntryBorderStyle");

        var radioButtons = new VerticalStackLayout
        {
            Margin = new Thickness(10, 16, 12, 16),
            HorizontalOptions = LayoutOptions.Start,
            BackgroundColor = (Color)FindResource("WhiteColor"),
            Spacing = 14,
        };
        radioButtons.SetValue(RadioButtonGroup.GroupNameProperty, "buttons");
        radioButtons.Children.Add(CreateRadioButtonRow("0", "RadioButtons[0]", "アプリへのご意見"));
        radioButtons.Children.Add(CreateRadioButtonRow("1", "RadioButtons[1]", "アプリへのご要望"));
        radioButtons.Children.Add(CreateRadioButtonRow("2", "RadioButtons[2]", "不具合の報告"));
        categoryBorder.Content = radioButtons;
        categoryGrid.Children.Add(categoryBorder);

        var categoryError = new Label { Margin = new Thickness(0, 4, 0, 0) };
        Grid.SetRow(categoryError, 1);
        categoryError.SetBinding(Label.TextProperty, new Binding("Category.Errors", converter: (IValueConverter)FindResource("FirstValidationErrorConverter")));
        categoryError.Style = (Style)FindResource("ErrorLabeStyle");
        categoryGrid.Children.Add(categoryError);
        Page.Children.Add(categoryGrid);

        // Contents heading
        var contentsHeading = new Grid { Margin = new Thickness(0, 4, 0, 12) };
        contentsHeading.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        contentsHeading.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        contentsHeading.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        ContentsLabel = new Label
        {
            Text = "内容",
            FontAttributes = FontAttributes.Bold,
            TextColor = (Color)FindResource("BlackColor"),
            FontSize = 12,
        };
        Grid.SetColumn(ContentsLabel, 0);
        contentsHeading.Children.Add(ContentsLabel);
        var lengthLabel = new Label
        {
            Margin = new Thickness(14, 0, 0, 0),
            Text = "※1000文字以内",
            TextColor = (Color)FindResource("BlackColor"),
            FontSize = 12,
        };
        Grid.SetColumn(lengthLabel, 1);
        contentsHeading.Children.Add(lengthLabel);
        contentsHeading.Children.Add(CreateRequiredMark(2));
        Page.Children.Add(contentsHeading);

        // Contents input
        var contentsGrid = new Grid { Margin = new Thickness(0, 0, 0, 12) };
        contentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        contentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var contentsBorder = new Border
        {
            Padding = new Thickness(6, 4, 6, 4),
            HeightRequest = 136,
            BackgroundColor = (Color)FindResource("WhiteColor"),
        };
        Grid.SetRow(contentsBorder, 0);
        contentsBorder.Style = (Style)FindResource("CustomEntryBorderStyle");
        contentsBorder.SetBinding(Border.StrokeProperty, new Binding("Contents.IsValid", converter: (IValueConverter)FindResource("EntryBorderColorConverter")));

        ContentsEditor = new Editor
        {
            FontSize = 13,
            TextColor = (Color)FindResource("BlackColor"),
            BackgroundColor = (Color)FindResource("WhiteColor"),
            Keyboard = Keyboard.Text,
        };
        ContentsEditor.SetBinding(Editor.TextProperty, "Contents.Value");
        var textChangedBehavior = new EventToCommandBehavior();
        textChangedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextChanged");
        textChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ValidateCommentTextChangeCommand");
        ContentsEditor.Behaviors.Add(textChangedBehavior);
        ContentsEditor.Behaviors.Add(new EditorScrollBehavior
        {
            ParentContainer = scrollview1,
            IsScroll = true,
        });
        contentsBorder.Content = ContentsEditor;
        contentsGrid.Children.Add(contentsBorder);

        var contentsError = new Label { Margin = new Thickness(0, 4, 0, 0) };
        Grid.SetRow(contentsError, 1);
        contentsError.SetBinding(Label.TextProperty, new Binding("Contents.Errors", converter: (IValueConverter)FindResource("FirstValidationErrorConverter")));
        contentsError.Style = (Style)FindResource("ErrorLabeStyle");
        contentsGrid.Children.Add(contentsError);
        Page.Children.Add(contentsGrid);

        // Personal information note
        var privacyGrid = new Grid { Margin = new Thickness(0, 6, 0, 24) };
        privacyGrid.Children.Add(new Label
        {
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.Black,
            FontSize = 11,
            Text = "※個人情報（会員番号、お名前、生年月日、住所、電話番号など）は入力されないようお願いします。",
        });
        Page.Children.Add(privacyGrid);

        // Confirm button
        var confirmGrid = new Grid { Margin = new Thickness(0, 12, 0, 260) };
        var confirmButton = new Border
        {
            Margin = new Thickness(0, 0, 0, 44),
            Padding = new Thickness(16),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(24, 24, 24, 24) },
            BackgroundColor = (Color)FindResource("ZenviliaBlue"),
        };
        var confirmTap = new TapGestureRecognizer();
        confirmTap.Tapped += ConfirmButtonTap;
        confirmButton.GestureRecognizers.Add(confirmTap);
        confirmButton.Content = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Text = "確認",
            TextColor = (Color)FindResource("WhiteColor"),
            FontSize = 13,
            FontAttributes = FontAttributes.Bold,
        };
        confirmGrid.Children.Add(confirmButton);
        Page.Children.Add(confirmGrid);

        MainGrid.Children.Add(Page);

        var busyIndicator = new ActivityIndicator
        {
            Color = (Color)FindResource("ZenviliaBlue"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
        };
        busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
        busyIndicator.SetBinding(IsVisibleProperty, "IsBusy");
        MainGrid.Children.Add(busyIndicator);

        scrollview1.Content = MainGrid;
        Content = scrollview1;
    }

    /// <summary>
    /// Places the required mark in the given heading column: column 1 after the category label,
    /// column 2 after the length note.
    /// </summary>
    private Image CreateRequiredMark(int column)
    {
        var mark = new Image
        {
            Margin = new Thickness(12, 0, 0, 0),
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Start,
            Aspect = Aspect.AspectFit,
            HeightRequest = 16,
            Source = ImageSource.FromFile("lab_must.png"),
        };
        Grid.SetColumn(mark, column);
        return mark;
    }

    /// <summary>
    /// Tapping anywhere on the row runs SelectRadioButtonCommand with commandParameter, for example
    /// "1" for the second option.
    /// </summary>
    private HorizontalStackLayout CreateRadioButtonRow(string commandParameter, string selectedPath, string text)
    {
        var row = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Spacing = 8,
        };
        var tap = new TapGestureRecognizer { CommandParameter = commandParameter };
        tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectRadioButtonCommand");
        row.GestureRecognizers.Add(tap);

        var icon = new Grid
        {
            HorizontalOptions = LayoutOptions.Start,
            WidthRequest = 24,
            HeightRequest = 24,
        };
        var offImage = new Image
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Aspect = Aspect.AspectFit,
            WidthRequest = 24,
            HeightRequest = 24,
            Source = ImageSource.FromFile("radio_button_off.png"),
        };
        // The off image uses the inverted value of selectedPath, for example RadioButtons[1],
        // while the on image at the next binding uses it directly, so the two swap as the
        // selection changes.
        offImage.SetBinding(IsVisibleProperty, new Binding(selectedPath, converter: (IValueConverter)FindResource("InverseBoolConverter")));
        icon.Children.Add(offImage);
        var onImage = new Image
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Aspect = Aspect.AspectFit,
            WidthRequest = 24,
            HeightRequest = 24,
            Source = ImageSource.FromFile("radio_button_on.png"),
        };
        onImage.SetBinding(IsVisibleProperty, selectedPath);
        icon.Children.Add(onImage);
        row.Children.Add(icon);

        row.Children.Add(new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = 13,
            TextColor = (Color)FindResource("SubTitleTextColor"),
            Text = text,
        });
        return row;
    }

    /// <summary>
    /// The page's own Resources are searched before the application's, and a key found in neither
    /// throws during construction instead of returning null.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
