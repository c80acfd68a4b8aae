/*
 * Builds the print-item detail page in code: a header, then a scrolling stack of photo,
 * importance, children, tags, reminder and memo sections bound by name to the auto-wired view
 * model.
 */
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using ParentsApp.Behaviors;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class PrintItemDetailView : ContentPage
{
	public PrintItemDetailView()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		Resources = new ResourceDictionary();
		SetValue(ViewModelLocator.AutoWireViewModelProperty, true);
		SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
		NavigationPage.SetHasNavigationBar(this, false);
		NavigationPage.SetHasBackButton(this, false);
		this.SetAppThemeColor(BackgroundColorProperty,
			GetResource<Color>("LightPageBackgroundColor"),
			GetResource<Color>("DarkPageBackgroundColor"));

		var rootGrid = new Grid
		{
			ColumnSpacing = 0,
			RowSpacing = 0,
			RowDefinitions =
			{
				new RowDefinition(new GridLength(44)),
				new RowDefinition(new GridLength(1)),
				new RowDefinition(GridLength.Star),
			},
		};

		// Header
		var headerContainer = new Grid
		{
			BackgroundColor = GetResource<Color>("WhiteColor"),
		};

		var headerGrid = new Grid
		{
			HeightRequest = 44,
			BackgroundColor = GetResource<Color>("WhiteColor"),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
				new ColumnDefinition(GridLength.Star),
			},
		};

		var backButton = new ImageButton
		{
			Source = ImageSource.FromFile("header_back.png"),
			BackgroundColor = Colors.Transparent,
			WidthRequest = 24,
			HeightRequest = 24,
			Aspect = Aspect.AspectFit,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Margin = new Thickness(16, 0, 0, 0),
		};
		backButton.Clicked += ImageButton_Clicked;
		headerGrid.Add(backButton, 0, 0);

		var titleGrid = new Grid
		{
			RowSpacing = 0,
			RowDefinitions =
			{
				new RowDefinition(GridLength.Star),
				new RowDefinition(GridLength.Star),
			},
		};
		titleGrid.Add(new Label
		{
			Margin = new Thickness(0),
			Text = "登録日",
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			TextColor = Colors.Black,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.End,
		});
		var headerDateLabel = new Label
		{
			Margin = new Thickness(0),
			FontSize = 9,
			TextColor = Colors.Black,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
		};
		headerDateLabel.SetBinding(Label.TextProperty, "HeaderDateText");
		titleGrid.Add(headerDateLabel, 0, 1);
		headerGrid.Add(titleGrid, 1, 0);

		var editGrid = new Grid();
		var editTap = new TapGestureRecognizer();
		editTap.SetBinding(TapGestureRecognizer.CommandProperty, "PrintItemEditCommand");
		editGrid.GestureRecognizers.Add(editTap);
		editGrid.Add(new Label
		{
			Margin = new Thickness(0, 0, 16, 0),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			Text = "編集",
			FontAttributes = FontAttributes.None,
			FontSize = 14,
			TextColor = GetResource<Color>("ZenviliaBlue"),
		});
		headerGrid.Add(editGrid, 2, 0);

		headerContainer.Add(headerGrid);
		rootGrid.Add(headerContainer, 0, 0);

		rootGrid.Add(new BoxView
		{
			HeightRequest = 1,
			Color = GetResource<Color>("FrameBorderColor"),
		}, 0, 1);

		// Body
		var scrollView = new ScrollView
		{
			HorizontalOptions = LayoutOptions.Fill,
			BackgroundColor = GetResource<Color>("HomeBgColor"),
			VerticalOptions = LayoutOptions.Fill,
		};

		var stack = new VerticalStackLayout
		{
			Spacing = 6,
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			BackgroundColor = GetResource<Color>("HomeBgColor"),
		};

		indicatorView = new IndicatorView
		{
			Padding = new Thickness(0),
			SelectedIndicatorColor = GetResource<Color>("Gray500"),
			IndicatorColor = GetResource<Color>("Gray200"),
			VerticalOptions = LayoutOptions.Start,
			HorizontalOptions = LayoutOptions.Center,
			HideSingle = true,
			Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(0, 4, 0, 0)
				: DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(0, 0, 0, 6)
				: default,
		};

		PhotoView = new CarouselView
		{
			Margin = new Thickness(24, 24, 24, 0),
			IsVisible = true,
			HeightRequest = 352,
			IndicatorView = indicatorView,
			VerticalOptions = LayoutOptions.Start,
			Loop = false,
			HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
			VerticalScrollBarVisibility = ScrollBarVisibility.Never,
			ItemTemplate = new DataTemplate(LoadPhotoItemTemplate),
		};
		stack.Add(PhotoView);
		stack.Add(indicatorView);

		// Link to the handout management help
		var informationGrid = new Grid
		{
			Margin = new Thickness(0, 10, 24, 30),
			HorizontalOptions = LayoutOptions.End,
		};
		var informationGridTap = new TapGestureRecognizer();
		informationGridTap.SetBinding(TapGestureRecognizer.CommandProperty, "PrintInformationTapCommand");
		informationGrid.GestureRecognizers.Add(informationGridTap);
		var informationLabel = new Label
		{
			FormattedText = new FormattedString
			{
				Spans =
				{
					new Span
					{
						Text = "プリント管理について",
						FontSize = 12,
						TextColor = GetResource<Color>("ZenviliaBlue"),
						TextDecorations = TextDecorations.Underline,
					},
				},
			},
		};
		var informationLabelTap = new TapGestureRecognizer();
		informationLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, "PrintInformationTapCommand");
		informationLabel.GestureRecognizers.Add(informationLabelTap);
		informationGrid.Add(informationLabel);
		stack.Add(informationGrid);

		stack.Add(CreateSeparator(new Thickness(16, 0, 16, 13), "PrintFrameBorderColor"));

		// Important
		var importantGrid = new Grid
		{
			Margin = new Thickness(24, 0, 24, 0),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
			},
		};
		var importantHeading = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			ColumnSpacing = 6,
			HorizontalOptions = LayoutOptions.Start,
		};
		importantHeading.Add(new Image
		{
			HorizontalOptions = LayoutOptions.Start,
			Source = ImageSource.FromFile("icn_star.png"),
		}, 0, 0);
		importantHeading.Add(new Label
		{
			Text = "重要",
			TextColor = GetResource<Color>("DarkColor"),
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
		}, 1, 0);
		importantGrid.Add(importantHeading, 0, 0);

		ImportantSwitch = new Switch
		{
			Margin = new Thickness(0, 0, 15, 0),
			HeightRequest = 31,
			WidthRequest = 51,
			HorizontalOptions = LayoutOptions.End,
			OnColor = GetResource<Color>("ZenviliaBlue"),
			ThumbColor = GetResource<Color>("WhiteColor"),
		};
		ImportantSwitch.SetBinding(IsEnabledProperty, "IsImportantEnabled");
		ImportantSwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsImportantToggled", BindingMode.TwoWay));
		var toggledBehavior = new EventToCommandBehavior();
		toggledBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Toggled");
		toggledBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SwitchImportantCommand");
		ImportantSwitch.Behaviors.Add(toggledBehavior);
		importantGrid.Add(ImportantSwitch, 1, 0);
		stack.Add(importantGrid);

		stack.Add(CreateSeparator(new Thickness(16, 13, 16, 13), "PrintFrameBorderColor"));

		// Children
		var childrenHeaderGrid = new Grid
		{
			Margin = new Thickness(24, 0, 24, 0),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
			},
		};
		var childrenHeading = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			ColumnSpacing = 6,
			HorizontalOptions = LayoutOptions.Start,
		};
		childrenHeading.Add(new Image
		{
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("AccountSettingIconStyle"),
			Source = ImageSource.FromFile("icon_kids.png"),
		}, 0, 0);
		childrenHeading.Add(new Label
		{
			Margin = new Thickness(0, 0, 24, 0),
			Text = "お子さま",
			TextColor = GetResource<Color>("DarkColor"),
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			LineBreakMode = LineBreakMode.NoWrap,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
		}, 1, 0);
		childrenHeaderGrid.Add(childrenHeading, 0, 0);
		stack.Add(childrenHeaderGrid);

		var childrenGrid = new Grid
		{
			Margin = new Thickness(21, 4, 24, 0),
		};
		var noChildrenLabel = new Label
		{
			Text = "未設定",
			TextColor = GetResource<Color>("BlackColor"),
			Margin = new Thickness(20, 4, 0, 0),
			HeightRequest = 44,
			WidthRequest = 200,
			HorizontalOptions = LayoutOptions.Start,
		};
		noChildrenLabel.SetBinding(IsVisibleProperty,
			new Binding("IsExistsChildren", converter: GetResource<IValueConverter>("InverseBoolConverter")));
		childrenGrid.Add(noChildrenLabel);

		var childrenLayout = new FlexLayout
		{
			Wrap = FlexWrap.Wrap,
			AlignContent = FlexAlignContent.SpaceAround,
		};
		childrenLayout.SetBinding(IsVisibleProperty, "IsExistsChildren");
		childrenLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ChildList");
		BindableLayout.SetItemTemplate(childrenLayout, new DataTemplate(LoadChildItemTemplate));
		childrenGrid.Add(childrenLayout);
		stack.Add(childrenGrid);

		stack.Add(CreateSeparator(new Thickness(16, 8, 16, 13), "PrintFrameBorderColor"));

		// Tags
		var tagHeaderGrid = new Grid
		{
			Margin = new Thickness(24, 0, 24, 0),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
			},
		};
		var tagHeading = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			ColumnSpacing = 6,
			HorizontalOptions = LayoutOptions.Start,
		};
		tagHeading.Add(new Image
		{
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("AccountSettingIconStyle"),
			Source = ImageSource.FromFile("icn_tag.png"),
		}, 0, 0);
		tagHeading.Add(new Label
		{
			Margin = new Thickness(0, 0, 24, 0),
			Text = "タグ",
			TextColor = GetResource<Color>("DarkColor"),
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			LineBreakMode = LineBreakMode.NoWrap,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
		}, 1, 0);
		tagHeaderGrid.Add(tagHeading, 0, 0);
		stack.Add(tagHeaderGrid);

		var tagGrid = new Grid
		{
			Margin = new Thickness(21, 4, 24, 0),
		};
		var noTagLabel = new Label
		{
			Text = "未設定",
			TextColor = GetResource<Color>("BlackColor"),
			Margin = new Thickness(20, 4, 0, 0),
			HeightRequest = 44,
			WidthRequest = 200,
			HorizontalOptions = LayoutOptions.Start,
		};
		noTagLabel.SetBinding(IsVisibleProperty,
			new Binding("IsExistsTags", converter: GetResource<IValueConverter>("InverseBoolConverter")));
		tagGrid.Add(noTagLabel);

		var tagLayout = new FlexLayout
		{
			Wrap = FlexWrap.Wrap,
			AlignContent = FlexAlignContent.SpaceAround,
		};
		tagLayout.SetBinding(IsVisibleProperty, "IsExistsTags");
		tagLayout.SetBinding(BindableLayout.ItemsSourceProperty, "TagList");
		BindableLayout.SetItemTemplate(tagLayout, new DataTemplate(LoadTagItemTemplate));
		tagGrid.Add(tagLayout);
		stack.Add(tagGrid);

		stack.Add(CreateSeparator(new Thickness(16, 6, 16, 13), "PrintFrameBorderColor"));

		// Reminder
		var reminderHeaderGrid = new Grid
		{
			Margin = new Thickness(24, 0, 24, 0),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
			},
		};
		var reminderHeading = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			ColumnSpacing = 6,
			HorizontalOptions = LayoutOptions.Start,
		};
		reminderHeading.Add(new Image
		{
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("AccountSettingIconStyle"),
			Source = ImageSource.FromFile("icn_clock.png"),
		}, 0, 0);
		reminderHeading.Add(new Label
		{
			Text = "リマインダー",
			TextColor = GetResource<Color>("DarkColor"),
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
		}, 1, 0);
		reminderHeaderGrid.Add(reminderHeading, 0, 0);
		stack.Add(reminderHeaderGrid);

		var reminderGrid = new Grid
		{
			Margin = new Thickness(24, 10, 0, 0),
			VerticalOptions = LayoutOptions.Center,
		};
		var reminderLabel = new Label
		{
			TextColor = GetResource<Color>("BlackColor"),
			Margin = new Thickness(16, 0, 0, 0),
			HeightRequest = 44,
			WidthRequest = 200,
			FontSize = 16,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
		};
		reminderLabel.SetBinding(Label.TextProperty, "ReminderDate");
		reminderGrid.Add(reminderLabel);
		stack.Add(reminderGrid);

		stack.Add(CreateSeparator(new Thickness(16, 10, 16, 13), "PrintFrameBorderColor"));

		// Title and memo
		var memoHeaderGrid = new Grid
		{
			Margin = new Thickness(24, 0, 24, 0),
		};
		var memoHeading = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			ColumnSpacing = 6,
			HorizontalOptions = LayoutOptions.Start,
		};
		memoHeading.Add(new Image
		{
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("AccountSettingIconStyle"),
			Source = ImageSource.FromFile("icn_memo.png"),
		}, 0, 0);
		memoHeading.Add(new Label
		{
			Text = "タイトル･メモ",
			TextColor = GetResource<Color>("DarkColor"),
			FontSize = 14,
			FontAttributes = FontAttributes.Bold,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
		}, 1, 0);
		memoHeaderGrid.Add(memoHeading, 0, 0);
		stack.Add(memoHeaderGrid);

		var memoGrid = new Grid
		{
			Margin = new Thickness(24, 10, 24, 0),
		};
		var memoLabel = new Label
		{
			TextColor = GetResource<Color>("BlackColor"),
			FontSize = 14,
			HorizontalOptions = LayoutOptions.Start,
		};
		memoLabel.SetBinding(Label.TextProperty, "MemoText");
		memoGrid.Add(memoLabel);
		stack.Add(memoGrid);

		stack.Add(CreateSeparator(new Thickness(16, 10, 16, 13), "HomeBgColor"));

		scrollView.Content = stack;
		rootGrid.Add(scrollView, 0, 2);

		Content = rootGrid;
	}

	private BoxView CreateSeparator(Thickness margin, string colorKey)
	{
		return new BoxView
		{
			Margin = margin,
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill,
			Color = GetResource<Color>(colorKey),
		};
	}

	private T GetResource<T>(string key)
	{
		// InitializeComponent starts with an empty page dictionary, so lookups fall through to
		// application resources; a missing key throws instead of returning a default.
		if (Resources.TryGetValue(key, out var value))
			return (T)value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return (T)value;
		throw new KeyNotFoundException($"StaticResource not found for key {key}");
	}
}
