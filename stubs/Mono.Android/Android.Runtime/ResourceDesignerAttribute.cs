// Stands in for Mono.Android's Android.Runtime.ResourceDesignerAttribute: names the resource class
// (Resource.designer.cs) that an app or library assembly's build generated.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Assembly)]
	public sealed class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute (string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; }
		public bool IsApplication { get; set; }
	}
}
