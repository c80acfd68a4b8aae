namespace Microsoft.Maui;

/// <summary>
/// Items are addressed by section index, from 0 to Sections - 1, and by item index, from 0 to
/// ItemsForSection(section) - 1. Section and Item return object, so callers cast.
/// </summary>
public interface IVirtualListViewAdapter<VirtualListCellData>
{
	/// <summary>
	/// Sequence of objects of item type
	/// </summary>
	public List<VirtualListCellData> Items { get; }

	/// <summary>
	/// Number of sections in the list
	/// </summary>
	public int Sections { get; }

	/// <summary>
	/// Section instance at a given section index
	/// </summary>
	/// <param name="sectionIndex"></param>
	/// <returns></returns>
	public object Section(int sectionIndex);

	/// <summary>
	/// Number of items in a specified section
	/// </summary>
	/// <param name="sectionIndex"></param>
	/// <returns></returns>
	public int ItemsForSection(int sectionIndex);

	/// <summary>
	/// Item instance at a position indicated by the given section and item index
	/// </summary>
	/// <param name="sectionIndex"></param>
	/// <param name="itemIndex"></param>
	/// <returns></returns>
	public object Item(int sectionIndex, int itemIndex);
}
