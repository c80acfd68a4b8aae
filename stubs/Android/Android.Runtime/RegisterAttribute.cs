// Stand-in for Mono.Android's Android.Runtime.RegisterAttribute: the Java name, JNI signature and
// connector of a bound type or member.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }

		public string? Signature { get; set; }

		public string? Connector { get; set; }

		public bool DoNotGenerateAcw { get; set; }
	}
}
