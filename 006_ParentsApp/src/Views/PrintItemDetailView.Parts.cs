using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// The named elements, item templates and handlers that the code-built page tree of
/// PrintItemDetailView refers to.
/// </summary>
public partial class PrintItemDetailView
{
	private IndicatorView indicatorView;
	private CarouselView photoView;
	private Switch ImportantSwitch;

	/// <summary>
	/// The carousel is handed to the view model as soon as it is built, because the view model's
	/// InitializeAsync fills its ItemsSource.
	/// </summary>
	private CarouselView PhotoView
	{
		get => photoView;
		set
		{
			photoView = value;
			if (BindingContext is PrintItemDetailViewModel viewModel)
			{
				viewModel.PhotoView = value;
			}
		}
	}

	protected override bool OnBackButtonPressed()
	{
		(BindingContext as PrintItemDetailViewModel)?.BackPage();
		// The view model closes the page itself.
		return true;
	}

	private void ImageButton_Clicked(object sender, EventArgs e)
	{
		(BindingContext as PrintItemDetailViewModel)?.BackPage();
	}

	/// <summary>
	/// 写真(パス)1枚分。タップで画像詳細を開く
	/// </summary>
	private object LoadPhotoItemTemplate()
	{
		var image = new Image
		{
			Aspect = Aspect.AspectFit,
		};
		image.SetBinding(Image.SourceProperty, ".");

		var tap = new TapGestureRecognizer();
		tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ImageTapCommand", source: this));
		tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
		image.GestureRecognizers.Add(tap);
		return image;
	}

	/// <summary>
	/// お子さまのニックネーム1件分
	/// </summary>
	private object LoadChildItemTemplate()
	{
		return CreateNameLabel();
	}

	/// <summary>
	/// タグ名1件分
	/// </summary>
	private object LoadTagItemTemplate()
	{
		return CreateNameLabel();
	}

	private Label CreateNameLabel()
	{
		var label = new Label
		{
			Margin = new Thickness(20, 4, 8, 4),
			FontSize = 14,
			TextColor = GetResource<Color>("BlackColor"),
		};
		label.SetBinding(Label.TextProperty, ".");
		return label;
	}
}
