#pragma warning disable 1591

namespace ParentsApp.Droid {
	
	
	/// <summary>
	///  Resource Designer
	/// </summary>
    public partial class Resource {
        public partial class Style {
            
            // aapt resource id: 0x7f030000
            public const int MainTheme = 2130903040;
            
            static Style() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
