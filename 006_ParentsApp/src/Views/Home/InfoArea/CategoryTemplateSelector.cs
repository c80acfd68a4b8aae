/*
 * Picks the view template for each info-area item by matching its category name against five fixed
 * strings, returning one of five settable template properties that default to templates built from
 * the matching view types.
 */
using ParentsApp.ViewModels.Home.InfoArea.Base;

namespace ParentsApp.Views.Home.InfoArea;

public class CategoryTemplateSelector : DataTemplateSelector
{
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {

        // The direct cast throws if an item is not a BaseInfoAreaViewModel, and a null item fails
        // when its CategoryName is read.
        var Item = (BaseInfoAreaViewModel)item;
        
        if(Item.CategoryName == "進研ゼミ")
        {
            return Zalritozemi;
        
        }else if(Item.CategoryName == "キャンペーン")
        {
            return Campaign;

        }else if(Item.CategoryName == "オススメ")
        {
            return Pickup;

        }else if(Item.CategoryName == "教育情報")
        {
            return Educations; 

        }else if(Item.CategoryName == "掲示板")   
        {
            return Community; 
        }

        // A category name matching none of the five strings, including null, yields no template.
        return null;
    }

    public DataTemplate Zalritozemi { get; set; } = new DataTemplate(typeof(InfoAreaZalritozemiView));

    public DataTemplate Campaign { get; set; } = new DataTemplate(typeof(InfoAreaCampaignView));

    public DataTemplate Pickup { get; set; } = new DataTemplate(typeof(InfoAreaPickupView));

    public DataTemplate Educations { get; set; } = new DataTemplate(typeof(InfoAreaEducationView));

    public DataTemplate Community { get; set; } = new DataTemplate(typeof(InfoAreaCommunityView));
}
