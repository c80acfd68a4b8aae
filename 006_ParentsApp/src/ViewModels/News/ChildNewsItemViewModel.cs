/*
 * Builds a read-only news list item from a NewsModel. The private constructor forces callers
 * through Create, which copies the model's fields and turns its five category flags into the Tags
 * list. GetCategories and GetNotifyDateToSlash then format that data for display.
 */
using System;
using System.Collections.Generic;
using ParentsApp.Models.News;
using ParentsApp.Models.Types;

namespace ParentsApp.ViewModels.News;

public class ChildNewsItemViewModel : BaseNewsItemViewModel
{
    /// <summary>
    /// 新規でインスタンスを作成できないように
    /// </summary>
    private ChildNewsItemViewModel()
    {
    }
    /// <summary>
    /// 表示用の通番
    /// </summary>
    public string DisplaySerial { get; private set; }

    /// <summary>
    /// タグ一覧
    /// </summary>
    public IList<NewsCategoryType> Tags { get; private set; }
    public string ChildSerial { get; set; }
    public string IsNonTrivial { get; private set; }
    public NewsModel Model { get; private set; }


    /// <summary>
    /// 「,」で区切ります
    /// </summary>
    /// <returns></returns>
    public string GetCategories()
    {
        string displayText = string.Empty;

        // Joins the tag names with a comma placed before every name except the first, so two tags
        // give "A,B". An empty Tags list returns string.Empty.
        for(int i=0;i<Tags.Count; i++)
        {
            displayText += i == 0 ? string.Empty : ",";
            displayText += Tags[i].Name;
        }

        return displayText;
    }

    public string GetNotifyDateToSlash()
    {
        // Expects NotifyDate in year.month.day form with unpadded month and day, or ParseExact
        // throws FormatException. The result keeps the same form but uses slashes instead of dots.
        DateTime caldate = DateTime.ParseExact(NotifyDate, "yyyy.M.d", null);
        return caldate.ToString("yyyy/M/d");
    }

    public static ChildNewsItemViewModel Create(NewsModel model)
    {
        return new ChildNewsItemViewModel
        {
            Serial = model.Serial,
            Title = model.Title,
            NotifyDate = model.NotifyDate,
            DisplaySerial = model.DisplaySerial,
            IsNonTrivial = model.IsNonTrivial,
            IsRead = model.IsRead,
            Tags = GetNewsTag(model),
            Model = model
        };
    }

    /// <summary>
    /// Checks the five category flags in a fixed order and adds one category for each flag equal to
    /// Assigned.Yes.Value. Tag order therefore follows this sequence, not the data, and with no
    /// flag set the list is empty.
    /// </summary>
    private static IList<NewsCategoryType> GetNewsTag(NewsModel news)
    {
        IList<NewsCategoryType> categories = new List<NewsCategoryType>();
        
        // NEWSのカテゴリ「カテゴリ01:おしらせ」が「1」(指定アリ)の情報
        if (news.NoticeCategory01 == Assigned.Yes.Value)
        {
            categories.Add(NewsCategoryType.Event);
        }
        // NEWSのカテゴリ「カテゴリ02:キャンペーン」が「1」(指定アリ)の情報
        if (news.NoticeCategory02 == Assigned.Yes.Value)
        {
            categories.Add(NewsCategoryType.Campaign);
        }
        // NEWSのカテゴリ「カテゴリ03:教材み」が「1」(指定アリ)の情報
        if (news.NoticeCategory03 == Assigned.Yes.Value)
        {
            categories.Add(NewsCategoryType.EducationMaterial);
        }
        // NEWSのカテゴリ「カテゴリ04:教室のお知らせ」が「1」(指定アリ)の情報
        if (news.NoticeCategory04 == Assigned.Yes.Value)
        {
            categories.Add(NewsCategoryType.EducationInfo);
        }
        // NEWSのカテゴリ「カテゴリ05:メンテナンス」が「1」(指定アリ)の情報
        if (news.NoticeCategory05 == Assigned.Yes.Value)
        {
            categories.Add(NewsCategoryType.Maintenance);
        }

        return categories;
    }
}
