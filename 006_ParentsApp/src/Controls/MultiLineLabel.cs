/*
 * Subclasses Label without adding behavior; the constructor is empty.
 */
namespace ParentsApp.Controls;

public class MultiLineLabel : Label
{
    public MultiLineLabel()
    {
    }
}
