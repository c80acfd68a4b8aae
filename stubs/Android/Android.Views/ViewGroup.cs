// Stand-in for Mono.Android's Android.Views.ViewGroup: a view that holds child views.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();

		internal ViewGroup ()
		{
		}

		public virtual void AddView (View child)
		{
			child.Parent = this;
			children.Add (child);
		}

		public override View? FindViewById (int id)
		{
			if (Id == id)
				return this;
			foreach (var child in children)
				if (child.FindViewById (id) is View found)
					return found;
			return null;
		}
	}
}
