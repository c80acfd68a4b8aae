/*
 * Refreshes the two print item lists, by registration date and by reminder date.
 */
namespace ParentsApp.ViewModels;

public interface IPrintItemsRefreshHelper
{
    void RefreshRegisterDateCollectionView();

    void RefreshReminderDateCollectionView();
}
