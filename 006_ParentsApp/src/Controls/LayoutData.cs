/*
 * Bundles a visible child count, a cell Size, and row and column counts. The setters are private,
 * so only the constructor assigns them.
 */
using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace ParentsApp.Controls;

public struct LayoutData
{
    public LayoutData(int visibleChildCount, Size cellSize, int rows, int columns)
    {
        VisibleChildCount = visibleChildCount;
        CellSize = cellSize;
        Rows = rows;
        Columns = columns;
    }

    public int VisibleChildCount { get; private set; }
    public Size CellSize { get; private set; }
    public int Rows { get; private set; }
    public int Columns { get; private set; }

}
