using System.Globalization;
using System.Reflection;
using ParentsApp.Services.Account;
using ParentsApp.Services.Address;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.CampaignCode;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.Children;
using ParentsApp.Services.Comment;
using ParentsApp.Services.Community;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.Education;
using ParentsApp.Services.Email;
using ParentsApp.Services.Family;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.FamilyLink;
using ParentsApp.Services.GuardianSeqNumber;
using ParentsApp.Services.Home;
using ParentsApp.Services.HomeAllMenu;
using ParentsApp.Services.Member;
using ParentsApp.Services.ModalInfo;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.News;
using ParentsApp.Services.NonMember;
using ParentsApp.Services.Password;
using ParentsApp.Services.Phone;
using ParentsApp.Services.OpinionsAndRequests;
using ParentsApp.Services.Review;
using ParentsApp.Services.ToplevelAlert;
using ParentsApp.Services.Print;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;
using ParentsApp.Services.ShortMessage;

namespace ParentsApp.ViewModels.Base;

/// <summary>
/// Holds the app's services and view models. A view with AutoWireViewModel="True" gets the view
/// model whose name is the view's name with "Model" added (Views.XView to ViewModels.XViewModel).
/// </summary>
public static class ViewModelLocator
{
    private static IServiceProvider container;

    public static readonly BindableProperty AutoWireViewModelProperty =
        BindableProperty.CreateAttached("AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), default(bool), propertyChanged: OnAutoWireViewModelChanged);

    public static bool GetAutoWireViewModel(BindableObject bindable)
    {
        return (bool)bindable.GetValue(AutoWireViewModelProperty);
    }

    public static void SetAutoWireViewModel(BindableObject bindable, bool value)
    {
        bindable.SetValue(AutoWireViewModelProperty, value);
    }

    /// <summary>
    /// Every service once for the whole app, a new view model each time one is asked for.
    /// </summary>
    static ViewModelLocator()
    {
        var services = new ServiceCollection();

        // Services
        services.AddSingleton<IRequestProvider, RequestProvider>();
        services.AddSingleton<AuthService>();
        services.AddSingleton<IAuthService>(provider => provider.GetRequiredService<AuthService>());
        services.AddSingleton<IAccountService, AccountService>();
        services.AddSingleton<IAddressService, AddressService>();
        services.AddSingleton<IAppCacheService, AppCacheService>();
        services.AddSingleton<IAppEssentialService, AppEssentialService>();
        services.AddSingleton<ICampaignCodeService, CampaignCodeService>();
        services.AddSingleton<ICampaignEventService, CampaignEventService>();
        services.AddSingleton<IChildAuthService, ChildAuthService>();
        services.AddSingleton<IChildrenService, ChildrenService>();
        services.AddSingleton<ICommentService, CommentService>();
        services.AddSingleton<ICommunityService, CommunityService>();
        services.AddSingleton<IDeliveryInfoService, DeliveryInfoService>();
        services.AddSingleton<IEducationService, EducationService>();
        services.AddSingleton<IEmailService, EmailService>();
        services.AddSingleton<IFamilyService, FamilyService>();
        services.AddSingleton<IFamilyKeyService, FamilyKeyService>();
        services.AddSingleton<IFamilyLinkService, FamilyLinkService>();
        services.AddSingleton<IGuardianSeqNumberService, GuardianSeqNumberService>();
        services.AddSingleton<IHomeService, HomeService>();
        services.AddSingleton<IHomeAllMenuService, HomeAllMenuService>();
        services.AddSingleton<IMemberService, MemberService>();
        services.AddSingleton<IModalInfoService, ModalInfoService>();
        services.AddSingleton<INonMemberService, NonMemberService>();
        services.AddSingleton<INavigationService, NavigationService>();
        services.AddSingleton<ISettingsService, SettingsService>();
        services.AddSingleton<INewsService, NewsService>();
        services.AddSingleton<IPasswordService, PasswordService>();
        services.AddSingleton<IPhoneService, PhoneService>();
        services.AddSingleton<IShortMessageService, ShortMessageService>();
        services.AddSingleton<IOpinionsAndRequestsService, OpinionsAndRequestsService>();
        services.AddSingleton<IPrintInfoService, PrintInfoService>();
        services.AddSingleton<ITagMasterService, TagMasterService>();

        // View models
        foreach (var type in typeof(ViewModelLocator).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && typeof(ViewModelBase).IsAssignableFrom(t)))
        {
            services.AddTransient(type);
        }

        container = services.BuildServiceProvider();
        UpdateDependencies();
    }

    /// <summary>
    /// Registers the services that their callers fetch from DependencyService, not from here.
    /// </summary>
    public static void UpdateDependencies()
    {
        DependencyService.Register<IReviewInvitationService, ReviewInvitationService>();
        DependencyService.Register<IToplevelAlertService, ToplevelAlertService>();
    }

    public static T Resolve<T>() where T : class
    {
        return container.GetRequiredService<T>();
    }

    private static void OnAutoWireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var view = bindable as Element;
        if (view == null || !(bool)newValue)
        {
            return;
        }

        var viewType = view.GetType();
        var viewName = viewType.FullName.Replace(".Views.", ".ViewModels.");
        var viewAssemblyName = viewType.GetTypeInfo().Assembly.FullName;
        var viewModelName = string.Format(CultureInfo.InvariantCulture, "{0}Model, {1}", viewName, viewAssemblyName);

        var viewModelType = Type.GetType(viewModelName);
        if (viewModelType == null)
        {
            return;
        }
        view.BindingContext = container.GetRequiredService(viewModelType);
    }
}
