// Stand-in for Java.Interop's JniType: a Java class, looked up by its JNI name.
namespace Java.Interop
{
	public sealed class JniType
	{
		public JniType (string name)
		{
			Name = name;
			PeerReference = JniObjectReference.NewObject ();
		}

		public string Name { get; }

		public JniObjectReference PeerReference { get; }
	}
}
