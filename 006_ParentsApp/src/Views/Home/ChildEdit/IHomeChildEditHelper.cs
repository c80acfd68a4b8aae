/*
 * Contract to remove and recreate the child edit list view.
 */
namespace ParentsApp.Views.Home.ChildEdit;

public interface IHomeChildEditHelper
{
    void RemoveListView();

    void CreateListView();
}
