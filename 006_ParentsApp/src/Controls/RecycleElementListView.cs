namespace ParentsApp.Controls;

/// <summary>
/// A ListView that recycles its cells (ListViewCachingStrategy.RecycleElement); only the caching
/// strategy differs.
/// </summary>
public class RecycleElementListView : ListView
{
    public RecycleElementListView() : base(ListViewCachingStrategy.RecycleElement)
    {
    }
}
