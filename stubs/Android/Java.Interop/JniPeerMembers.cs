// Stand-in for Java.Interop's JniPeerMembers: the members of one bound Java class, reached by
// "name.(signature)" keys. There is no JVM here: a call runs nothing and returns the default
// value (false, 0), except that a call returning an object hands back a new reference to a Java
// object that the stand-in holds nothing for, as the JVM would hand back some object. The calls on
// a Java class that has a stand-in here (the AppsFlyer SDK's AppsFlyerLib) go to that stand-in.
using System;

namespace Java.Interop
{
	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (jniPeerTypeName);
			StaticMethods = new JniStaticMethods ();
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields ();
		}

		public Type ManagedPeerType { get; }

		public JniType JniPeerType { get; }

		public JniInstanceMethods InstanceMethods { get; }

		public JniStaticMethods StaticMethods { get; }

		public JniInstanceFields InstanceFields { get; }

		public JniStaticFields StaticFields { get; }

		public sealed class JniInstanceMethods
		{
			readonly string type;

			internal JniInstanceMethods (string type)
			{
				this.type = type;
			}

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public unsafe long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniObjectReference.NewObject ();

			public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call (encodedMember, parameters);
			public unsafe int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				Call (encodedMember, parameters);
				return JniObjectReference.NewObject ();
			}

			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniObjectReference.NewObject ();

			unsafe void Call (string encodedMember, JniArgumentValue* parameters)
			{
				if (type == Com.Appsflyer.AppsFlyerSdk.ClassName)
					Com.Appsflyer.AppsFlyerSdk.Call (encodedMember, parameters);
			}
		}

		public sealed class JniStaticMethods
		{
			internal JniStaticMethods ()
			{
			}

			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => JniObjectReference.NewObject ();
		}

		public sealed class JniInstanceFields
		{
			internal JniInstanceFields ()
			{
			}

			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => false;
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => JniObjectReference.NewObject ();
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
		}

		public sealed class JniStaticFields
		{
			internal JniStaticFields ()
			{
			}

			public JniObjectReference GetObjectValue (string encodedMember) => JniObjectReference.NewObject ();
		}
	}
}
