// Stand-in for Java.Interop's JniType: a Java class, looked up by its JNI name.
namespace Java.Interop
{
	public sealed class JniType
	{
		public JniType (string name)
		{
			PeerReference = JniObjectReference.NewObject ();
		}

		public JniObjectReference PeerReference { get; }
	}
}
