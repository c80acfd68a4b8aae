/*
 * Subclasses Image without adding behavior; the constructor is empty.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Controls;

public class PrintItemsImage : Image
{
    public PrintItemsImage()
    {
    }
}
