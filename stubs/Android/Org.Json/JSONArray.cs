// Stand-in for Mono.Android's Org.Json.JSONArray: a JSON array, named in binding signatures.
using System;
using Android.Runtime;

namespace Org.Json
{
	[Register ("org/json/JSONArray", DoNotGenerateAcw = true)]
	public class JSONArray : Java.Lang.Object
	{
		protected JSONArray (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
