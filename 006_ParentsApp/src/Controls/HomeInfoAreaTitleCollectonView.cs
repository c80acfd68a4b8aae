/*
 * Subclasses CollectionView without adding behavior; the constructor is empty.
 */
namespace ParentsApp.Controls;

public class HomeInfoAreaTitleCollectonView : CollectionView
{
    public HomeInfoAreaTitleCollectonView()
    {
    }
}
