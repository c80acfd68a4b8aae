/*
 * Builds the menu page's grid in code once its view model reports that it has finished
 * initializing. The constructor takes the view model that XAML set as BindingContext and registers
 * OnInitialized as its completion callback. OnInitialized works out whether banners exist and
 * whether the child is a member, then passes both to InitializeView. InitializeView appends rows
 * to MenuList, with members seeing their menu before the common menu.
 */
using ParentsApp.Common;

namespace ParentsApp.Views;

// HomeView内のAllMenuページ（メニュータブ下層の子ページ）
public partial class HomeAllMenuView : ContentPage
{
    // ViewModel
    private ViewModels.HomeAllMenuViewModel viewModel;

    public HomeAllMenuView()
    {
        // Must run first, because the XAML sets the BindingContext that the next lines read.
        InitializeComponent();

        // ViewModelが生成されていること、XAML上でViewModelがViewにバインドされていること
        viewModel = this.BindingContext as ViewModels.HomeAllMenuViewModel;

        // ViewModelに初期化完了通知先のメソッドを登録
        viewModel.OnInitialized = this.OnInitialized;
    }

    /// <summary>
    /// バナーとメニューの表示を初期化（バナーがなければ非表示）
    /// </summary>
    public void InitializeView(bool isVisibleBanner, bool isMember)
    {
        // バナー
        if (isVisibleBanner == true) {
            // バナー行追加
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            // Gets no Grid.SetRow, so it stays in the default row 0; this relies on MenuList
            // having no children yet. Each call appends rows and never clears existing ones.
            MenuList.Children.Add(
                new Views.Home.AllMenu.BannerCollectionView()
            );

            var borderLine = new Controls.BorderLine
            {
                Margin = new Thickness(20, 0, 20, 0)
            };
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            // Fixed at 1 because the banner sits in row 0.
            Grid.SetRow(borderLine, 1);
            MenuList.Children.Add(borderLine);
        }

        // メニュー
        if (isMember == true) {
            // 会員メニュー行追加
            var memberMenuLayout = new Views.Home.AllMenu.MemberMenuLayout();
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            // Children.Count before the add equals the next free row. With a banner, the count is
            // 2, so this goes to row 2, the line to row 3 and the common menu to row 4. Without a
            // banner, they take rows 0, 1 and 2.
            Grid.SetRow(memberMenuLayout, MenuList.Children.Count);
            MenuList.Children.Add(
                memberMenuLayout
            );

            var borderLine = new Controls.BorderLine
            {
                Margin = new Thickness(20, 0, 20, 0)
            };
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            Grid.SetRow(borderLine, MenuList.Children.Count);
            MenuList.Children.Add(borderLine);

            // メニュー行追加
            var commonMenuCollectionView = new Views.Home.AllMenu.CommonMenuCollectionView();
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            Grid.SetRow(commonMenuCollectionView, MenuList.Children.Count);
            MenuList.Children.Add(
                commonMenuCollectionView
            );

        } else {
            // メニュー行追加
            var commonMenuCollectionView = new Views.Home.AllMenu.CommonMenuCollectionView();
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            Grid.SetRow(commonMenuCollectionView, MenuList.Children.Count);
            MenuList.Children.Add(
                commonMenuCollectionView
            );

            var borderLine = new Controls.BorderLine
            {
                Margin = new Thickness(20, 0, 20, 0)
            };
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            Grid.SetRow(borderLine, MenuList.Children.Count);
            MenuList.Children.Add(borderLine);

            // 会員メニュー行追加
            var memberMenuLayout = new Views.Home.AllMenu.MemberMenuLayout();
            MenuList.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            Grid.SetRow(memberMenuLayout, MenuList.Children.Count);
            MenuList.Children.Add(
                memberMenuLayout
            );
        }
    }

    /// <summary>
    /// ViewModel初期化完了
    /// </summary>
    private void OnInitialized(string childRegistrationStatus)
    {
        // The view is built on the page shown in the navigation stack. If that page is not a
        // HomeAllMenuView, nothing is built.
        var currentPage = (Application.Current.MainPage as NavigationPage).CurrentPage as HomeAllMenuView;
        if (currentPage is not null)
        {
            // An empty banner list leaves out the banner row and its separator line.
            bool isVisibleBanner = viewModel.BannerList.Count() != 0;
            // Any status other than the member constant, including null, is treated as non-member.
            bool isMember = childRegistrationStatus == Const.REGISTER_STATUS_MEMBER;

            currentPage.InitializeView(isVisibleBanner, isMember);
        }
    }

}
