/*
 * Print search tabs: tag search is 0 and title/memo search is 1.
 */
namespace ParentsApp.ViewModels;

public enum PrintSearchTab
{
    TagSearch,
    TitleMemoSearch,
}
