#pragma warning disable 1591

namespace ParentsApp.Droid {
	
	
	/// <summary>
	///  Resource
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Drawable {
			
			// aapt resource id: 0x7f020000
			public const int ic_notifstatus_symbol = 2130837504;
		}
	}
}
#pragma warning restore 1591
