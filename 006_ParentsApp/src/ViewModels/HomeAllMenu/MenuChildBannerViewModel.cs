/*
 * Wraps a child banner model for binding by copying its icon number and image URL; callers set
 * Index themselves.
 */
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels.HomeAllMenu;

// 子供の画像
public class MenuChildBannerViewModel : ViewModelBase
{
    public string IconNo { get; set; }
    public string ImageUrl { get; set; }
    public int Index { get; set; }

    public MenuChildBannerViewModel(MenuChildBannerModel model)
    {
        IconNo = model.IconNo;
        ImageUrl = model.ImageUrl;
    }
}
