/*
 * Builds the SMS code verification page entirely in code. The layout has a header row, with a
 * banner, a back button bound to CloseViewCommand and a bound paging title, and a body with six
 * one-character code entries. Each entry is bound two-way to SmsCode1–SmsCode6.Value on the view
 * model. Typing into an entry moves focus forward, and clearing it moves focus back. The sixth
 * entry's TextChanged also runs SendSmsCommand. Resources are looked up on the page first and then
 * on the application.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using ParentsApp.Behaviors;
using ParentsApp.Controls;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// SMS認証画面
/// </summary>
public partial class SmsPhoneVerificationView : ContentPage
{
    /// <summary>
    /// These fields are assigned in InitializeComponent, and the focus handlers dereference them,
    /// so they must be set before any text changes.
    /// </summary>
    private Grid MainGrid;
    private Image Banner;
    private BorderlessCustomEntry SmsCode1;
    private BorderlessCustomEntry SmsCode2;
    private BorderlessCustomEntry SmsCode3;
    private BorderlessCustomEntry SmsCode4;
    private BorderlessCustomEntry SmsCode5;
    private BorderlessCustomEntry SmsCode6;

    /// <summary>
    /// 画面レイアウトの構築
    /// </summary>
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary();

        var titleStyle = new Style(typeof(Label));
        titleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 24d });
        titleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource("BlackColor") });
        titleStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
        Resources.Add("SMSTitleStyle", titleStyle);

        SetValue(ViewModelLocator.AutoWireViewModelProperty, true);
        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);
        NavigationPage.SetHasNavigationBar(this, false);
        this.SetAppThemeColor(BackgroundColorProperty,
            (Color)GetResource("LightPageBackgroundColor"),
            (Color)GetResource("DarkPageBackgroundColor"));
        Title = OnPlatformValue<string>(null, string.Empty);
        Padding = OnPlatformValue(new Thickness(-3, -3, -3, 0), new Thickness(0));

        MainGrid = new Grid
        {
            StyleId = "MainGrid",
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            ColumnSpacing = 0,
            RowSpacing = 0,
            BackgroundColor = (Color)GetResource("BackgroundColor"),
        };
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += Container_Tapped;
        MainGrid.GestureRecognizers.Add(tapGesture);
        MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
        MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

        // ヘッダー
        Banner = new Image
        {
            StyleId = "Banner",
            Aspect = Aspect.AspectFill,
            Margin = new Thickness(0, 0, 0, -35),
            Source = ImageSource.FromFile("word_puzzle.png"),
        };
        Grid.SetRow(Banner, 0);
        MainGrid.Children.Add(Banner);

        var bannerOverlay = new Border
        {
            Margin = new Thickness(0, 0, 0, 0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            BackgroundColor = Colors.Black,
            Opacity = 0.2,
        };
        Grid.SetRow(bannerOverlay, 0);
        MainGrid.Children.Add(bannerOverlay);

        var backButton = new ImageButton
        {
            Margin = new Thickness(16, 0, 0, 0),
            Source = ImageSource.FromFile("icon_header_back.png"),
            BackgroundColor = Colors.Transparent,
            WidthRequest = 24,
            HeightRequest = 24,
            Aspect = Aspect.AspectFit,
            HorizontalOptions = LayoutOptions.Start,
        };
        backButton.SetBinding(ImageButton.CommandProperty, "CloseViewCommand");
        MainGrid.Children.Add(backButton);

        var pagingTitle = new Label
        {
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            TextColor = (Color)GetResource("WhiteColor"),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
        };
        pagingTitle.SetBinding(Label.TextProperty, "PagingTitle");
        MainGrid.Children.Add(pagingTitle);

        // 本体
        var contentBorder = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 0, 0) },
            Margin = new Thickness(0, -10, 0, -3),
            BackgroundColor = (Color)GetResource("BackgroundColor"),
        };
        Grid.SetRow(contentBorder, 1);

        var contentLayout = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill,
            Margin = new Thickness(10),
            Spacing = 0,
        };

        var inputTitle = new Label
        {
            Margin = new Thickness(9, 20, 9, 16),
            HorizontalOptions = LayoutOptions.Center,
            Text = "コードを入力してください",
            Style = (Style)GetResource("SMSTitleStyle"),
        };
        contentLayout.Children.Add(inputTitle);

        var sentMessage = new CenterAlignmentLabel
        {
            TextColor = (Color)GetResource("BlackColor"),
            HorizontalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.Center,
            FontSize = 14,
        };
        var sentMessageText = new FormattedString();
        var phoneNumberSpan = new Span();
        phoneNumberSpan.SetBinding(Span.TextProperty, new Binding("PhoneNumber", stringFormat: "{0}にSMSでコードを"));
        sentMessageText.Spans.Add(phoneNumberSpan);
        sentMessageText.Spans.Add(new Span { Text = "\n" });
        sentMessageText.Spans.Add(new Span { Text = "送信しました。" });
        sentMessage.FormattedText = sentMessageText;
        contentLayout.Children.Add(sentMessage);

        // コード入力欄
        var codeGrid = new Grid
        {
            Margin = new Thickness(10, 26, 10, 0),
            VerticalOptions = LayoutOptions.Fill,
            ColumnSpacing = OnPlatformValue(10d, 14d),
        };
        for (var i = 0; i < 6; i++)
        {
            codeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        }

        SmsCode1 = CreateCodeEntry(1, ReturnType.Next);
        SmsCode2 = CreateCodeEntry(2, ReturnType.Next);
        SmsCode3 = CreateCodeEntry(3, ReturnType.Next);
        SmsCode4 = CreateCodeEntry(4, ReturnType.Next);
        SmsCode5 = CreateCodeEntry(5, ReturnType.Next);
        SmsCode6 = CreateCodeEntry(6, ReturnType.Done);

        var sendBehavior = new EventToCommandBehavior();
        sendBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextChanged");
        sendBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SendSmsCommand");
        SmsCode6.Behaviors.Add(sendBehavior);

        codeGrid.Children.Add(CreateCodeBorder(0, SmsCode1));
        codeGrid.Children.Add(CreateCodeBorder(1, SmsCode2));
        codeGrid.Children.Add(CreateCodeBorder(2, SmsCode3));
        codeGrid.Children.Add(CreateCodeBorder(3, SmsCode4));
        codeGrid.Children.Add(CreateCodeBorder(4, SmsCode5));
        codeGrid.Children.Add(CreateCodeBorder(5, SmsCode6));
        contentLayout.Children.Add(codeGrid);

        var errorLabel = new Label
        {
            Margin = new Thickness(10, 10, 10, 0),
            Style = (Style)GetResource("ErrorLabeStyle"),
            Text = "SMSコードが正しくありません",
        };
        errorLabel.SetBinding(IsVisibleProperty, new Binding("IsValid", converter: (IValueConverter)GetResource("InverseBoolConverter")));
        contentLayout.Children.Add(errorLabel);

        var noticeLayout = new VerticalStackLayout
        {
            Margin = new Thickness(10, 26, 15, 0),
            Spacing = 0,
        };
        noticeLayout.Children.Add(new Label
        {
            TextColor = (Color)GetResource("BlackColor"),
            FontSize = 11,
            Text = "※SMSが届かない場合には電話番号が間違っている可能性がございます。前画面に戻り、再度ご入力ください。",
        });
        contentLayout.Children.Add(noticeLayout);

        var faqLabel = new PartialLinkEventLabel
        {
            TextColor = (Color)GetResource("BlackColor"),
            Margin = OnPlatformValue(new Thickness(10, 6, 14, 0), new Thickness(10, 6, 5, 0)),
        };
        faqLabel.SetValue(PartialLinkEventLabel.LinkTextProperty, "よくある質問");
        faqLabel.SetBinding(PartialLinkEventLabel.LinkTextTapCommandProperty, "OpenFaqAsyncCommand");
        var faqText = new FormattedString();
        faqText.Spans.Add(new Span
        {
            Text = "※何度お試しいただいても届かない場合には、",
            TextColor = (Color)GetResource("BlackColor"),
            FontSize = 11,
        });
        faqText.Spans.Add(new Span
        {
            Text = "よくある質問",
            TextColor = (Color)GetResource("ZenviliaBlue"),
            FontSize = 11,
            TextDecorations = OnPlatformValue(TextDecorations.Underline, TextDecorations.None),
        });
        faqText.Spans.Add(new Span
        {
            Text = "をご確認ください。",
            TextColor = (Color)GetResource("BlackColor"),
            FontSize = 11,
        });
        faqLabel.FormattedText = faqText;
        contentLayout.Children.Add(faqLabel);

        contentBorder.Content = contentLayout;
        MainGrid.Children.Add(contentBorder);

        // 処理中インジケーター
        var busyIndicator = new ActivityIndicator
        {
            Color = (Color)GetResource("ZenviliaBlue"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
        };
        Grid.SetRow(busyIndicator, 0);
        Grid.SetRowSpan(busyIndicator, 2);
        busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
        busyIndicator.SetBinding(IsVisibleProperty, "IsBusy");
        MainGrid.Children.Add(busyIndicator);

        Content = MainGrid;
    }

    /// <summary>
    /// SMSコード1桁分の入力欄を生成
    /// </summary>
    private BorderlessCustomEntry CreateCodeEntry(int position, ReturnType returnType)
    {
        // MoveNext parses the last character of StyleId, so it must end with the single position
        // digit. The AutomationId pads the position to two digits; position 3 gives
        // SmsPhoneVerification_CodeInput03.
        var entry = new BorderlessCustomEntry
        {
            StyleId = $"SmsCode{position}",
            AutomationId = $"SmsPhoneVerification_CodeInput{position:00}",
            VerticalOptions = LayoutOptions.Center,
            FontSize = 16,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontAutoScalingEnabled = false,
            Keyboard = Keyboard.Telephone,
            ReturnType = returnType,
            MaxLength = 1,
            Margin = new Thickness(0, 0, 0, 0),
            Style = (Style)GetResource("CustomEntryStyle"),
            WidthRequest = OnPlatformValue(18d, 30d),
        };
        if (position > 1)
        {
            entry.HorizontalOptions = LayoutOptions.Center;
        }
        entry.SetBinding(Entry.TextProperty, new Binding($"SmsCode{position}.Value", BindingMode.TwoWay));
        // TextChanged also fires when the two-way binding pushes a new value, so view-model
        // updates move focus as well.
        entry.TextChanged += MoveNext;
        return entry;
    }

    /// <summary>
    /// 入力欄を囲む枠を生成
    /// </summary>
    private Border CreateCodeBorder(int column, View entry)
    {
        var border = new Border
        {
            Stroke = (Color)GetResource("FrameBorderColor"),
            Style = (Style)GetResource("CustomEntryBorderStyle"),
            HeightRequest = OnPlatformValue(55d, 50d),
            Content = entry,
        };
        Grid.SetColumn(border, column);
        return border;
    }

    /// <summary>
    /// ページまたはアプリケーションのリソースを取得
    /// </summary>
    private object GetResource(string key)
    {
        // Page-level keys such as SMSTitleStyle win; any other key goes to the application
        // dictionary, whose indexer throws if the key is absent there.
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        return Application.Current.Resources[key];
    }

    /// <summary>
    /// On platforms other than Android or iOS this returns default(T): null for strings, 0 for
    /// doubles, a zero Thickness.
    /// </summary>
    private static T OnPlatformValue<T>(T android, T ios)
    {
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            return android;
        }
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            return ios;
        }
        return default;
    }
    
    /// <summary>
    /// 入力後に次のEditorにフォーカス変更するイベント
    /// </summary>
    private void MoveNext(object sender, TextChangedEventArgs e)
    {
        var editor = (Entry)sender;
        if (!string.IsNullOrEmpty(editor.Text))
        {
            var controlName = editor.StyleId;
            // For StyleId "SmsCode4", the last character '4' gives pos 4, so focus goes to
            // SmsCode5.
            var pos = int.Parse(controlName[^1].ToString());
            EnterPhone(pos);  
        }
        else
        {
            // Clearing an entry steps focus back one field; clearing entry 1 has no case and
            // leaves focus alone.
            var controlName = editor.StyleId;
            var pos = int.Parse(controlName[^1].ToString());
            MoveBefore(pos);  
        }
    }
    
    private void EnterPhone(int pos)
    {
        // Position 6 has no case, so focus stays on the last entry after it is filled.
        switch (pos)
        {
            case 1:
                SmsCode2.Focus();
                break;
            case 2:
                SmsCode3.Focus();
                break;
            case 3:
                SmsCode4.Focus();
                break;
            case 4:
                SmsCode5.Focus();
                break;
            case 5:
                SmsCode6.Focus();
                break;
        }
    }
    
    private void MoveBefore(int pos)
    {
        switch (pos)
        {
            case 2:
                SmsCode1.Focus();
                break;
            case 3:
                SmsCode2.Focus();
                break;
            case 4:
                SmsCode3.Focus();
                break;
            case 5:
                SmsCode4.Focus();
                break;
            case 6:
                SmsCode5.Focus();
                break;
        }
    }
    
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }
}
