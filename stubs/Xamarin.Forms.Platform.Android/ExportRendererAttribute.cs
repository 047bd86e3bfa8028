// Stands in for Xamarin.Forms' Android platform attribute Xamarin.Forms.ExportRendererAttribute: an
// assembly's statement that a renderer draws an element type. It is a Forms HandlerAttribute, so
// the Forms registrar finds it with the others.
using System;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target)
		{
		}
	}
}
