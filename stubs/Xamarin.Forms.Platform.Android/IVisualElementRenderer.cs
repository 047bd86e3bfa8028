// Stands in for Xamarin.Forms.Platform.Android.IVisualElementRenderer: what every renderer is to
// the platform: the Android view that shows a Forms element, given the element through SetElement.
// It is a Forms IRegisterable, so the Forms registrar can hand out renderers by element type.
using System;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		VisualElement Element { get; }

		global::Android.Views.View View { get; }

		void SetElement (VisualElement element);
	}
}
