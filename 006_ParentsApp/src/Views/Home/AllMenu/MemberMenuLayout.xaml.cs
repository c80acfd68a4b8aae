/*
 * Code-behind for a menu Grid whose only work here is loading its XAML layout.
 */
using System.CodeDom.Compiler;

namespace ParentsApp.Views.Home.AllMenu;

public partial class MemberMenuLayout : Grid
{
	public MemberMenuLayout()
	{
		InitializeComponent();
	}
}
