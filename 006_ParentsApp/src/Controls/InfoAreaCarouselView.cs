/*
 * Shows info area pages in a CarouselView and keeps CurrentChildren, the list of realized
 * BaseInfoAreaView children, in step through OnChildAdded and OnChildRemoved. Each CurrentItem
 * change calls RefreshViewModel on every page view model except the current one and its direct
 * neighbours. On Android it also strips the list view from the tracked child bound to each
 * refreshed model, matched by BindingContext. The base position and current item handlers are
 * overridden with empty bodies. Exceptions while adding a child or clearing caches go to the
 * crashlytics service and are not rethrown.
 */
using System.Runtime.CompilerServices;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Views.Home.InfoArea.Base;

namespace ParentsApp.Controls;

public class InfoAreaCarouselView : CarouselView
{
    public IsHorizontalScrollingDelegate IsHorizontalScrolling;
    public delegate bool IsHorizontalScrollingDelegate();
    public List<BaseInfoAreaView> CurrentChildren { get; set; } = new List<BaseInfoAreaView>();
    public InfoAreaCarouselView() : base()
    {
        // Only Android gets a horizontal layout with mandatory single-item snapping centered on
        // the item; other platforms keep the default layout.
        if (DeviceUtils.IsAndroid())
        {
            ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Center
            };
        }
    }

    protected override void OnChildAdded(Element child)
    {
        try
        {
            base.OnChildAdded(child);
            // The Contains check keeps each view in the list once, even when it is added again.
            if(child is BaseInfoAreaView childView && !CurrentChildren.Contains(childView))
            {
                CurrentChildren.Add(childView);
            }
        }
        catch(Exception ex)
        {
            // 例外通知処理
            var crashlytics = DependencyService.Get<ICrashlyticsService>();
            crashlytics?.RecordException(ex);
        }
    }

    protected override void OnChildRemoved(Element child, int oldLogicalIndex)
    {
        base.OnChildRemoved(child, oldLogicalIndex);
        if (child is BaseInfoAreaView childView && CurrentChildren.Contains(childView))
        {
            CurrentChildren.Remove(childView);
        }
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        // Cache clearing is driven from here, since OnCurrentItemChanged is overridden with an
        // empty body below.
        if(propertyName == nameof(CurrentItem))
        {
            if(CurrentItem is BaseInfoAreaViewModel vm)
            {
                ClearViewCaches(vm);
            }
        }
    }

    protected void ClearViewCaches(BaseInfoAreaViewModel child)
    {
        if (child == null) return;
        try
        {
            // Returns without action when ItemsSource is not a sequence of BaseInfoAreaViewModel.
            if(ItemsSource is not IEnumerable<BaseInfoAreaViewModel>) return;
            List<BaseInfoAreaViewModel> children = (ItemsSource as IEnumerable<BaseInfoAreaViewModel>).ToList();
            int childMaxCount = children.Count - 1;
            int childVisibleIndex = children.IndexOf(child);
            // With 5 items: index 0 keeps {0,1}, index 4 keeps {4,3} and index 2 keeps {2,1,3}. If
            // child is not in the list, IndexOf gives -1, no branch matches, only -1 is kept, and
            // every item is refreshed.
            List<int> saveIndexes = new List<int>() { childVisibleIndex };
            if (childVisibleIndex == 0)
            {
                saveIndexes.Add(1);
            }
            else if (childVisibleIndex == childMaxCount)
            {
                saveIndexes.Add(childMaxCount - 1);
            }
            else if (0 < childVisibleIndex && childVisibleIndex < childMaxCount)
            {
                saveIndexes.Add(childVisibleIndex - 1);
                saveIndexes.Add(childVisibleIndex + 1);
            }
            // ToDictionary throws on a duplicate or null ListName, and the catch below then
            // reports it before anything is refreshed. Otherwise the lookup by name returns
            // children[i] itself.
            Dictionary<string, BaseInfoAreaViewModel> tempChildren = children.ToDictionary(x => x.ListName, x => x);
            for (int i = 0; i < children.Count; i++)
            {
                if (!saveIndexes.Contains(i))
                {
                    var listName = children[i].ListName;
                    if (tempChildren.ContainsKey(listName))
                    {
                        BaseInfoAreaViewModel? tempViewModel = tempChildren[listName];
                        tempViewModel?.RefreshViewModel();
                        // On Android the tracked child bound to this model also drops its list
                        // view.
                        if (DeviceUtils.IsAndroid())
                        {
                            ClearUsedListView(tempViewModel);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // 例外通知処理
            var crashlytics = DependencyService.Get<ICrashlyticsService>();
            crashlytics?.RecordException(ex);
        }
    }

    /// <summary>
    /// Returns the first tracked child whose BindingContext is vm by reference, or null when none
    /// matches.
    /// </summary>
    protected BaseInfoAreaView FindBaseInfoAreaView(BaseInfoAreaViewModel vm)
    {
        BaseInfoAreaView child = null;
        for (int i = 0; i < CurrentChildren.Count; i++)
        {
            BaseInfoAreaView c = CurrentChildren[i];
            if (c.BindingContext == vm)
            {
                child = c;
                break;
            }
        }
        return child;
    }


    /// <summary>
    /// Removes the list view from every tracked child that is not bound to vm.
    /// </summary>
    protected void ClearUsedListViewByOthers(BaseInfoAreaViewModel vm)
    {
        for (int i = 0; i < CurrentChildren.Count; i++)
        {
            BaseInfoAreaView c = CurrentChildren[i];
            if (c.BindingContext != vm)
            {
                c.RemoveListView();
            }
        }
    }

    /// <summary>
    /// Removes the list view from the first tracked child bound to vm only; when none matches,
    /// nothing happens.
    /// </summary>
    protected void ClearUsedListView(BaseInfoAreaViewModel vm)
    {
        for (int i = 0; i < CurrentChildren.Count; i++)
        {
            BaseInfoAreaView c = CurrentChildren[i];
            if (c.BindingContext == vm)
            {
                c.RemoveListView();
                break;
            }
        }
    }

    // CarouselView標準挙動無効化
    protected override void OnPositionChanged(PositionChangedEventArgs args) { }
    protected override void OnCurrentItemChanged(EventArgs args) { }
}
